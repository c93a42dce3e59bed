using UnityEngine;

public class StartButton : MonoBehaviour {

	public GameObject chorManager;
	public GameObject powerUpsManager;
	public GameObject menuScreen;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){}

	/// <summary>
	/// Acts on release: starts units, power-ups and hides the menu.
	/// </summary>
	void OnMouseUp(){
		chorManager.SendMessage("StartPlay");
		powerUpsManager.SendMessage("StartToPlay");
		menuScreen.SendMessage("Show",false);
	}
}
