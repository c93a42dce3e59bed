/*
 * Works as a one-shot freeze power-up. A click shows the freeze panel and sends SlowDown to
 * ChorManager and to every object tagged Police, SaadaChor or PatelChor, and then the power-up
 * destroys itself.
 */
using UnityEngine;

public class SlowDown : MonoBehaviour {

	public GameObject[] polices;
	public GameObject[] saadaChors;
	public GameObject[] patelChors;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown () {
		// Only objects that exist at the moment of the click are slowed.
		polices = GameObject.FindGameObjectsWithTag("Police");
		saadaChors = GameObject.FindGameObjectsWithTag("SaadaChor");
		patelChors = GameObject.FindGameObjectsWithTag("PatelChor");
		GameObject.Find("FreezePanel").SendMessage("ShowFreeze");
		GameObject.Find("ChorManager").SendMessage("SlowDown");
		foreach(GameObject police in polices){
			police.SendMessage("SlowDown");
		}
		foreach(GameObject saadaChor in saadaChors){
			saadaChor.SendMessage("SlowDown");
		}
		foreach(GameObject patelChor in patelChors){
			patelChor.SendMessage("SlowDown");
		}
		Destroy(gameObject);
	}
}
