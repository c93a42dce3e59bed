/*
 * Spawns thieves and police along four rows while play is on. StartPlay arms a flag that the next
 * Update turns into the running state, with both timers set to now. Every timeSignal seconds it
 * picks a random row and side, instantiates a prefab there, and aims its Move component at the
 * opposite side with the current rowSpeed. Every difficultyTime seconds the base speed rises by 3,
 * and SlowDown eases rowSpeed toward a third of the base. Each spawn also asks PowerUpsManager for
 * a money or ice spawn.
 */
using UnityEngine;

public class InstantiateChors : MonoBehaviour {
	
	public GameObject saadaChorPrefab ;
	public GameObject saadaChorPrefab1 ;
	public GameObject saadaChorPrefab2 ;
	
	public GameObject patelChorPrefab ;
	public GameObject patelChorPrefab1 ;
	public GameObject patelChorPrefab2 ;
	
	public GameObject policePrefab ;
	public float time ;
	public float timeSignal ;
	public bool startCounter ;
	public bool go ;
	public Vector3 pos ;
	public GameObject chorClone ;
	public int policeProb ;
	public float rowSpeed ;
	/// <summary>
	/// startRowSpeed is the base that rowSpeed eases back to and that difficulty raises.
	/// ogstartSpeed keeps the inspector value so StartPlay can restore it.
	/// </summary>
	public float startRowSpeed ;
	public float difficultyTime ;
	public float timer2 ;
	public bool slow ;
	public float speedFactor ;
	public float ogstartSpeed ;

	// Use this for initialization
	void Start () {
		startRowSpeed = rowSpeed ;
		ogstartSpeed = startRowSpeed ;
	}
	
	// Update is called once per frame
	
	void Update () {
		if(slow)
			rowSpeed = Mathf.Lerp(rowSpeed,startRowSpeed/3,Time.deltaTime*speedFactor) ;
		else
			rowSpeed = Mathf.Lerp(rowSpeed,startRowSpeed,Time.deltaTime*speedFactor) ;
		
		// Slowing ends once rowSpeed drops below base/2.5. For example, with base 9 it ends under
		// 3.6, before reaching the base/3 of 3, and the ease then heads back up.
		if(rowSpeed < startRowSpeed/2.5f)
			slow = false;
		
		if(startCounter)
		{
			startCounter = false ;
			go = true ;
			time = Time.time ;
			timer2 = time ;
		}
		
		// The check runs before the add, so base 9 rises to 12, 15 and 18, then stops.
		if(!(timer2 >= Time.time -difficultyTime) && go && !(startRowSpeed > 15))
		{
			rowSpeed += 3 ;
			startRowSpeed += 3 ;
			// Advancing timer2 by a fixed step, instead of resetting it to now, keeps the steps on
			// schedule. After a long pause, missed steps fire on consecutive frames.
			timer2 += difficultyTime ;
		}
		
		if(!(time >= Time.time - timeSignal) && go == true)
		{
			
			// Integer Random.Range excludes its max, so rows are 1 to 4, sides 0 or 1, and
			// chorType 0 to 7. Types 3 to 7 (5 of 8) use the patel set.
			int rownum = Random.Range(1,5) ;
			int sidenum = Random.Range(0,2) ;
			pos = GameObject.Find("Row"+ rownum).transform.GetChild(sidenum).transform.position ;
			int chorType = Random.Range(0,8) ;
				
			if(chorType > 2)
			{
				// prefabNum runs from 0 to 3+policeProb. Values 0 to 2 pick a thief variant and
				// the rest spawn police, so policeProb 2 gives police 3 chances in 6.
				int prefabNum = Random.Range(0,4+policeProb) ;
				if(prefabNum == 0)
					chorClone = (GameObject)Instantiate(patelChorPrefab,pos,Quaternion.identity) ;
				else if(prefabNum == 1)
					chorClone = (GameObject)Instantiate(patelChorPrefab1,pos,Quaternion.identity) ;
				else if(prefabNum == 2)
					chorClone = (GameObject)Instantiate(patelChorPrefab2,pos,Quaternion.identity) ;
				else if(prefabNum >= 3)
					chorClone = (GameObject)Instantiate(policePrefab,pos,Quaternion.identity) ;
			}
			else
			{
				int prefabNum = Random.Range(0,4 + policeProb) ;
				if(prefabNum == 0)
					chorClone = (GameObject)Instantiate(saadaChorPrefab,pos,Quaternion.identity) ;
				else if(prefabNum == 1)
					chorClone = (GameObject)Instantiate(saadaChorPrefab1,pos,Quaternion.identity) ;
				else if(prefabNum == 2)
					chorClone = (GameObject)Instantiate(saadaChorPrefab2,pos,Quaternion.identity) ;
				else if(prefabNum >= 3)
					chorClone = (GameObject)Instantiate(policePrefab,pos,Quaternion.identity) ;
			}

			Move mvt = (Move)chorClone.GetComponent("Move") ;
			// The target is the row's other child, so a spawn on side 0 heads to side 1 and vice
			// versa.
			mvt.target = GameObject.Find("Row"+rownum).transform.GetChild(1-sidenum) ;
			mvt.rowSpeed = rowSpeed ;
			time += timeSignal;
			// Values 0 to 3 (4 of 7) request money and 4 to 6 request ice.
			int powerUpNum = Random.Range(0,7) ;
			if(powerUpNum < 4)
				GameObject.Find("PowerUpsManager").SendMessage("MoneySpawn") ;
			else
				GameObject.Find("PowerUpsManager").SendMessage("IceSpawn") ;
			}
		}

	void StartPlay()
	{
		startCounter = true ;
		startRowSpeed = ogstartSpeed ;
		rowSpeed = startRowSpeed ;
		GameObject.Find("Timer").SendMessage("ResetTime") ;
	}

	void StopPlay()
	{
		startCounter = false ;
		go = false ;
	}

	void SlowDown()
	{
		slow = true ;
	}

}
