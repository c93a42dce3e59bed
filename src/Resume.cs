/*
 * Acts as a resume button: a press shrinks it to 90% of its starting scale, and a release restores
 * that scale, sets game time back to normal speed, shows gpg and hides itself.
 */
using UnityEngine;

public class Resume : MonoBehaviour {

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
		// A timeScale of 1 makes deltaTime-driven movement run at real speed again.
		Time.timeScale = 1;
		gpg.active = true;
		gameObject.active = false;
	}
}
