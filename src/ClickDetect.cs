/*
 * A restart button. Pressing it shrinks it to 90% of its starting X and Y scale. Releasing it
 * destroys every object tagged as thief, police, money or ice, restores the scale and sends Retry
 * to GameManager.
 */
using UnityEngine;

public class ClickDetect : MonoBehaviour {

	public float startScaleX ;
	public float startScaleY ;

	void Start () {
		// The start scale is captured once, so each press scales from the original size and
		// repeated presses do not compound the shrink.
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
		GameObject[] saadaChors = GameObject.FindGameObjectsWithTag("SaadaChor") ;
		GameObject[] patelChors = GameObject.FindGameObjectsWithTag("PatelChor") ;
		GameObject[] polices = GameObject.FindGameObjectsWithTag("Police") ;
		GameObject[] moneyBags = GameObject.FindGameObjectsWithTag("Money") ;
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
		Vector3 scale = transform.localScale ;
		scale.x = startScaleX ;
		scale.y = startScaleY ;
		transform.localScale = scale ;
		GameObject.Find("GameManager").SendMessage("Retry") ; 
	}
}
