/*
 * At launch, switches to fullscreen at 854x480 and then loads Scene0.
 */
using UnityEngine;

public class SetResol : MonoBehaviour {

	void Start () {
		Screen.SetResolution(854,480,true);
		Application.LoadLevel("Scene0");
	}

	void Update(){
	}
}
