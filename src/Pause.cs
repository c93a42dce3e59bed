/*
 * Acts as a pause button: a press shrinks it to 90% of its starting scale, and a release restores
 * that scale, stops game time and hands over to gpg by showing gpg and hiding itself.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public float startScaleX;
	public float startScaleY;
	public GameObject gpg;

	// Use this for initialization
	void Start () {
		startScaleX = transform.localScale.x;
		startScaleY = transform.localScale.y;
	}
	
	void OnMouseDown () {
		transform.localScale = new Vector3(0.9f*startScaleX, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, 0.9f*startScaleY, transform.localScale.z);
	}

	void OnMouseUp () {
		transform.localScale = new Vector3(startScaleX, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, startScaleY, transform.localScale.z);
		// A timeScale of 0 makes Time.deltaTime and Time.time stop advancing, which halts
		// frame-scaled movement.
		Time.timeScale = 0;
		gpg.active = true;
		gameObject.active = false;
	}
}
