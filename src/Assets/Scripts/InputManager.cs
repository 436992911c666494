/*
 * Forwards input to FactoryManager. Space or D pressed in any frame requests a punch, which
 * FactoryManager only acts on during production, and UI buttons start the game or reload the
 * current scene.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	FactoryManager _factoryManager;
	// Use this for initialization
	void Start () {

		_factoryManager = GameObject.Find("FactoryManager").GetComponent<FactoryManager>();


	}
	
	// Update is called once per frame
	void Update () {
	
		detectPunchActivation();
	}


	void detectPunchActivation()
	{
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.D))
		{
			_factoryManager.InputActivatePunch();
		}
	}

	public void buttonPlayPressed()
	{
		_factoryManager.startGame();
	}

	public void buttonPlayAgainPressed()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
