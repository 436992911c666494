using UnityEngine;

public class FadeLogo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	/// <summary>
	/// Loads the Main scene by name, so that scene must be in the build.
	/// </summary>
	public void loadMain()
	{

		Application.LoadLevel("Main");
	}
}
