using UnityEngine;

public class Loader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Waits 2 seconds, then loads the Preloader scene by name.
		Invoke("load",2);

	}

	void load()
	{
		Application.LoadLevel("Preloader");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
