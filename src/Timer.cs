/*
 * Shows the elapsed time since ResetTime as minutes and seconds in a TextMesh. A timer value of
 * zero means the clock is not running.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public float timer;
	
	public TextMesh text;
	public float time;
	public float mins;
	public float secs;
	public float millisecs;
	public string timeString;
	public string convertString;
	
	// Use this for initialization
	void Start () {
		text = (TextMesh) gameObject.GetComponent("TextMesh");
	}
	
	// Update is called once per frame
	void Update () {
		if (timer != 0){
			time=(Time.time - timer);
			// For example, at 61.5 s mins becomes 1 and timer moves 60 s later, so the next frame
			// shows 01.01.50.
			if(time > 60){
				mins = mins + 1;
				timer += 60;
			}
			millisecs=(time % 100);
			text.text = mins.ToString("00") + "." + time.ToString("00.00");
		}
	}

	void ResetTime(){
		timer = Time.time;
		mins = 0;
		secs = 0;
		millisecs = 0;
	}
}
