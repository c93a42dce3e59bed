/*
 * A leaderboard button that shrinks to 90% while pressed. On release it restores its scale, has
 * GameManager resubmit scores, then asks gpg to show leaderboards and log in, in that order.
 */
using UnityEngine;

public class LeaderClick : MonoBehaviour {

	public float startScaleX ;
	public float startScaleY ;
	public GameObject gpg ;
	
	void Start () {
		startScaleX = transform.localScale.x ;
		startScaleY = transform.localScale.y ;
	}
	
	void OnMouseDown()
	{
		Vector3 scale = transform.localScale ;
		scale.x = 0.9f * startScaleX ;
		scale.y = 0.9f * startScaleY ;
		transform.localScale = scale ;
	
	}

	void OnMouseUp()
	{
		Vector3 scale = transform.localScale ;
		scale.x = startScaleX ;
		scale.y = startScaleY ;
		transform.localScale = scale ;
		GameObject.Find("GameManager").SendMessage("ScoreUploadTo");
		gpg.SendMessage("ShowLeaderBoards") ;
		gpg.SendMessage("Login") ;
	}
	
}
