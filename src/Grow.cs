/*
 * Stretches the X scale by growSpeed per second. At the target, it marks the parent bag saved,
 * tells GameManager to add a bag, and destroys the parent's first child and itself.
 */
using UnityEngine;

public class Grow : MonoBehaviour {

	public float targetScale ;
	public float growSpeed ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 scale = transform.localScale ;
		scale.x = transform.localScale.x + growSpeed *Time.deltaTime ;
		transform.localScale = scale ;
		// Both sides are rounded, so with targetScale 3 this passes once X rises past about 2.5.
		if(Mathf.RoundToInt(transform.localScale.x)>=Mathf.RoundToInt(targetScale))
		{
			transform.parent.gameObject.SendMessage("SavedTheBag") ;
			GameObject.Find("GameManager").SendMessage("IncrementBags") ;
			Destroy(gameObject.transform.parent.GetChild(0).gameObject) ;
			Destroy(gameObject) ;
		}
	}
}
