/*
 * Spawns money bags and ice cubes on one of four rows named "Row1" to "Row4". MoneySpawn and
 * IceSpawn only raise request flags, and StartToPlay and StopPlaying gate them. Update checks the
 * flags once per timeSignal interval.
 */
using UnityEngine;

public class PowerSpawn : MonoBehaviour {

	public GameObject icePrefab;
	public GameObject moneyPrefab;

	public float time;
	public float timeSignal;

	public bool spawn;
	public bool iceSpawn;
	public float moneySpeed;

	public float xleft;
	public float xright;
	public float xdist;
	public float yup;
	public float ydown;

	public bool startSpawn;

	public GameObject[] moneyBags;
	public GameObject[] iceCubes;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// time advances by one timeSignal per tick, so after a stall the ticks catch up one per
		// frame.
		if(time < (Time.time - timeSignal)){
			// A flag raised before play starts stays raised and is served at the first tick after
			// StartToPlay.
			if(spawn == true && startSpawn == true){
				spawn = false;
				// The integer Random.Range excludes its maximum, so this picks a row from 1 to 4.
				int moneyRow = Random.Range(1,5);
				bool rowExists = false;
				moneyBags = GameObject.FindGameObjectsWithTag("Money");
				if(moneyBags.Length > 0)
				 	foreach(GameObject moneyBag in moneyBags)
						if(moneyBag.transform.position.y == GameObject.Find("Row" + moneyRow).transform.position.y)
							rowExists = true;
				if (rowExists == false){
					GameObject go = (GameObject) Instantiate(moneyPrefab, new Vector3(0,GameObject.Find("Row" + moneyRow).transform.position.y, -0.2f), Quaternion.identity);
					// The money's Grow component must sit on its second child.
					Grow grow = (Grow) go.transform.GetChild(1).gameObject.GetComponent("Grow");
					grow.growSpeed = moneySpeed;
				}
			}
			if(iceSpawn == true && startSpawn == true){
				iceSpawn = false;
				float iceX = Random.Range(xleft,xdist);
				int iceRow = Random.Range(1,5);
				iceCubes = GameObject.FindGameObjectsWithTag("Ice");
				if(iceCubes.Length == 0){
					// Values 1 and 2 mirror the position, so two out of three cubes are reflected.
					// For example, with xleft = -4, xright = 4 and iceX = -3, the cube goes to 3.
					int randomSide = Random.Range(0,3);
					if(randomSide > 0)
						iceX = xleft + xright - iceX;
					Instantiate(icePrefab, new Vector3(iceX,GameObject.Find("Row" + iceRow).transform.position.y, -0.2f), Quaternion.identity);
				}
			}
			time += timeSignal;
		}
	}

	void MoneySpawn(){
		spawn = true;
	}

	void IceSpawn(){
		iceSpawn = true;
	}

	void StartToPlay(){
		startSpawn = true;
	}

	void StopPlaying(){
		startSpawn = false;
	}
}
