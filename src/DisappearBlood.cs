/*
 * Waits four seconds from Start, then eases the sprite alpha toward zero at speed per second and
 * destroys the object once alpha is 0.1 or less.
 */
using UnityEngine;

public class DisappearBlood : MonoBehaviour {

	public float time ;
	public float speed ;
	// Use this for initialization
	void Start () {
		time = Time.time ;
	}
	
	// Update is called once per frame
	void Update () {
		if(!(time >= Time.time -4))
		{
			Color col = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color ;
			col.a = Mathf.Lerp(col.a,0,speed*Time.deltaTime ) ;
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = col ;
		}
		if(((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color.a<=0.1f)
			Destroy(gameObject) ;
	}
}
