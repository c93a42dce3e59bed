/*
 * Slides the menu each frame toward showPos or hidePos by Slerp at speed. It starts shown at
 * showPos, and Show(bool) switches the target.
 */
using UnityEngine;

public class MenuDisplay : MonoBehaviour {

	public float speed ;
	public Vector3 hidePos ;
	public Vector3 showPos ;
	public bool show ;
	// Use this for initialization
	void Start () {
		transform.position = showPos ;
		show = true ;
	}
	
	// Update is called once per frame
	void Update () {
		if(show)
			transform.position = Vector3.Slerp(transform.position,showPos,Time.deltaTime*speed) ;
		else
			transform.position = Vector3.Slerp(transform.position,hidePos,Time.deltaTime*speed) ;
		}
	
	void Show(bool b)
	{
		show = b ;
	}
}
