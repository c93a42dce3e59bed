/*
 * An ice flash overlay. It starts nearly transparent, ShowFreeze plays a sound and sets full
 * alpha, and Update fades it back down.
 */
using UnityEngine;

public class FreezeOut : MonoBehaviour {

	public float speed ;
	public AudioClip freezeSound ;
	// Use this for initialization
	void Start () {
		Color col = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color ;
		col.a = 0.1f ;
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = col ;
	}
	
	// Update is called once per frame
	void Update () {
		// At Start's alpha of 0.1 this runs for one more frame and drops alpha below 0.1. Fading
		// then stops until the next ShowFreeze.
		if(((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color.a >= 0.1f)
		{
			Color col = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color ;
			col.a = Mathf.Lerp(col.a,0,speed*Time.deltaTime ) ;
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = col ;
		}
	}

	void ShowFreeze()
	{
		AudioSource.PlayClipAtPoint(freezeSound,Camera.mainCamera.transform.position) ;
		Color col = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color ;
		col.a = 1 ;
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = col ;
	}
}
