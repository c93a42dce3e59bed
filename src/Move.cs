using UnityEngine;

public class Move : MonoBehaviour {

	public Transform target;
	public float rowSpeed;
	public GameObject bloodPrefab1;
	public GameObject bloodPrefab2;
	public Sprite hitPatel;
	public SpriteRenderer spr;

	public int counter;
	public float startRowSpeed;
	public bool slow;

	public float speedFactor;

	// Use this for initialization
	void Start () {
		spr = gameObject.GetComponent<SpriteRenderer>();
		startRowSpeed = rowSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		// Steps rowSpeed per second of game time toward the target's x, so a pause stops it; a
		// unit already at the target's x keeps moving left.
		if(!(target.position.x <= transform.position.x))  //move right
			transform.position = new Vector3(transform.position.x + Time.deltaTime*(rowSpeed),transform.position.y,transform.position.z);
		else  //move left
			transform.position = new Vector3(transform.position.x - Time.deltaTime*(rowSpeed),transform.position.y,transform.position.z);
		// A freeze eases speed toward a third of the start speed, otherwise back toward the start
		// speed.
		if(slow == true)
			rowSpeed = Mathf.Lerp(rowSpeed,startRowSpeed/3,Time.deltaTime*(speedFactor));
		else
			rowSpeed = Mathf.Lerp(rowSpeed,startRowSpeed,Time.deltaTime*(speedFactor));
		// Clears slow once speed drops below start/2.5, so the Lerp then pulls speed back up; e.g.
		// start 10 falls under 4 and recovers.
		if(!(rowSpeed >= startRowSpeed/2.5f))
			slow = false;
	}

	/// <summary>
	/// Units leaving every camera view are removed.
	/// </summary>
	void OnBecameInvisible(){
		Destroy(gameObject);
	}

	/// <summary>
	/// Blood spawns 0.1 behind on z so it draws under the tapped unit.
	/// </summary>
	void OnMouseDown(){
		int randomBlood = Random.Range(0,2);
		if(randomBlood == 0)
			Instantiate(bloodPrefab1,transform.position + new Vector3(0,0,0.1f), Quaternion.identity);
		else
			Instantiate(bloodPrefab2,transform.position + new Vector3(0,0,0.1f), Quaternion.identity);
		if(gameObject.tag == "Police"){
			GameObject.Find("GameManager").SendMessage("GameOver");
			Destroy(gameObject);
		}
		else if(gameObject.tag == "PatelChor"){
			counter ++;
			spr.sprite = hitPatel;
			// This thief type needs two taps: the first swaps the sprite, the second removes it
			// and counts a catch.
			if(counter == 2){
				Destroy(gameObject);
				GameObject.Find("GameManager").SendMessage("IncrementThieves");
			}
		}
		else if(gameObject.tag == "SaadaChor"){
			Destroy(gameObject);
			GameObject.Find("GameManager").SendMessage("IncrementThieves");
		}
	}

	void SlowDown(){
		slow = true;
	}
}
