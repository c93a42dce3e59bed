using UnityEngine;

public class Animate : MonoBehaviour {
	
	public float r ;
	public float max ;
	public float speed ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// PingPong runs r from 0 up to 2*max and back, so after subtracting max the z angle swings
		// between -max and +max.
		r = Mathf.PingPong(Time.time*speed,2*max);
		Vector3 angles = transform.localEulerAngles ;
		angles.z = r - max ;
		transform.localEulerAngles = angles ;
		
	}
}
