/*
 * A button handler that opens a fixed external web address through Application.OpenURL.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	


	public void Click()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.AldaNix.LigaSustentavel&hl=pt_BR");
	}
}
