/*
 * A money bag. A thief-tagged trigger that enters an unsaved bag makes GameManager decrement bags
 * and destroys the bag. After SavedTheBag, the sprite fades each frame.
 */
using UnityEngine;

public class Collisions : MonoBehaviour {

	public bool saved ;
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag=="PatelChor" || c.gameObject.tag=="SaadaChor")
		if(saved == false)
		{
			GameObject.Find("GameManager").SendMessage("BagsDecrement") ; 
			Destroy(gameObject) ; 
		}
	}

	void SavedTheBag()
	{
		saved = true ;
	}
	// Update is called once per frame
	void Update () {
		if(saved == true)
		{
			Color col = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color ;
			col.a = Mathf.Lerp(col.a,0,5*Time.deltaTime );
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = col ;
		}
		// This check also runs for unsaved bags, so a bag whose sprite alpha is already 0.1 or
		// less is destroyed on its next frame.
		if(((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color.a<=0.1f)
			Destroy(gameObject) ;
	}
}
