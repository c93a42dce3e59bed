using UnityEngine;

public class GameOverDisplay : MonoBehaviour {

	public float speed ;
	public Vector3 hidePos ;
	public Vector3 showPos ;
	public bool show ;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Glides toward showPos or hidePos each frame, easing as it gets close.
		if(show)
			transform.position = Vector3.Slerp(transform.position,showPos,Time.deltaTime*speed) ;
		else
			transform.position = Vector3.Slerp(transform.position,hidePos,Time.deltaTime*speed) ;
		}

	/// <summary>
	/// Receives the Show message from Manager and the menu buttons.
	/// </summary>
	void Show(bool b)
	{
		show = b ;
	}
}
