/*
 * Counts a displayed cash figure toward a target set by SetTarget, adding the truncated speed each
 * frame, playing a sound per step and clamping at the target.
 */
using UnityEngine;

public class CashDisplay : MonoBehaviour {

	public int target ;
	public float speed ;
	public TextMesh text ;
	public int current ;

	public AudioClip moneySound ;
	// Use this for initialization
	void Start () {
		text = (TextMesh)gameObject.GetComponent("TextMesh") ;
	}

	void Update()
	{
		if(current != target)
		{
			// A target below current is reached in one frame, because the overshoot clamps
			// straight to target.
			current += (int) speed ;
			AudioSource.PlayClipAtPoint(moneySound,Camera.mainCamera.transform.position) ;
			if(current > target )
				current = target ;
			text.text = current.ToString()+ " $" ;
		}
	}

	void SetTarget(int i)
	{
		target = i ;
	}

	void HighScoreBool(bool b)
	{
	}
}
