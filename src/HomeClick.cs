/*
 * A home button that shrinks to 90% while pressed. On release it restores its scale, hides the
 * game-over panel, shows the main menu, resets GameManager and destroys every thief, police, money
 * and ice object.
 */
using UnityEngine;

public class HomeClick : MonoBehaviour {

	public float startScaleX ;
	public float startScaleY ;
	
	public GameObject gameOver ;
	public GameObject mainMenu ;
	
	void Start () {
		startScaleX = transform.localScale.x ;
		startScaleY = transform.localScale.y ;
	}
	
	void OnMouseDown()
	{
		Vector3 scale = transform.localScale ;
		scale.x = 0.9f * startScaleX ;
		scale.y = 0.9f * startScaleY ;
		transform.localScale = scale ;
	
	}

	void OnMouseUp()
	{
		Vector3 scale = transform.localScale ;
		scale.x = startScaleX ;
		scale.y = startScaleY ;
		transform.localScale = scale ;
		gameOver.SendMessage("Show",false) ;
		mainMenu.SendMessage("Show",true) ;
		// Reset clears the counters and the background. Unlike Retry, it sends no StartPlay, so no
		// new round is started here.
		GameObject.Find("GameManager").SendMessage("Reset") ; 
		GameObject[] saadaChors = GameObject.FindGameObjectsWithTag("SaadaChor") ;
		GameObject[] patelChors = GameObject.FindGameObjectsWithTag("PatelChor") ;
		GameObject[] moneyBags = GameObject.FindGameObjectsWithTag("Money") ;
		GameObject[] polices = GameObject.FindGameObjectsWithTag("Police") ;
		GameObject[] ice = GameObject.FindGameObjectsWithTag("Ice") ;
		foreach(GameObject x in saadaChors)
		{
			Destroy(x) ;
		}
		foreach(GameObject x in patelChors)
		{
			Destroy(x) ;
		}	
		foreach(GameObject x in polices)
		{
			Destroy(x) ;
		}
		foreach(GameObject x in moneyBags)
		{
			Destroy(x) ;
		}
		foreach(GameObject x in ice)
		{
			Destroy(x) ;
		}
	}
}
