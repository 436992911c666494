/*
 * Keeps itself across scene loads and seeds PlayerPrefs. On first boot it writes defaults and sets
 * FirstBoot; otherwise it only resets firstPlay. Each Start also sends a "gameStarted" analytics
 * event.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad(this);
		
		if(PlayerPrefs.GetInt("FirstBoot") == 0)
		{
			loadDefaultSettings();
			PlayerPrefs.SetInt("FirstBoot",1);
		}

		else
		{
			loadSavedSettings();
		}

		UnityEngine.Analytics.Analytics.CustomEvent("gameStarted");

	}
	
	private void loadDefaultSettings()
	{
		PlayerPrefs.SetInt("SoundOn",1);
		PlayerPrefs.SetInt("BestScore",0);
		PlayerPrefs.SetInt("Tutorial",0);
		PlayerPrefs.SetInt("firstPlay",0);
	}

	private void loadSavedSettings()
	{
		// Resetting this makes FactoryManager play the camera intro again after a launch.
		PlayerPrefs.SetInt("firstPlay",0);
	}

}
