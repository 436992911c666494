/*
 * Toggles pause from one button. Pausing sets Time.timeScale to 0, pauses the music through
 * SoundManager, turns objectsToHide off and objectsToShow on. Unpausing reverses each of these
 * steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

	public bool paused;
	public SoundManager _sm;
	public GameObject[] objectsToHide;
	public GameObject[] objectsToShow;

	public Text t_bestScorePause,t_bestScoreInGame;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void buttonPressed()
	{
		if(paused)
			UnPauseGame();
		else
			PauseGame();
	}

	void PauseGame()
	{
		// This also freezes FactoryManager's timer and its Invoke-scheduled loops, since both run
		// on scaled time.
		Time.timeScale = 0;

		paused = true;

		_sm.PauseMusic();

		// objectsToHide is optional and is skipped when null.
		if(objectsToHide != null)
		{
			for(int i = 0;i<objectsToHide.Length;i++)
			{
				objectsToHide[i].SetActive(false);
			}
		}

		for(int i = 0;i<objectsToShow.Length;i++)
		{
			objectsToShow[i].SetActive(true);
		}
	}


	void UnPauseGame()
	{
		Time.timeScale = 1;
		
		paused = false;
		
		_sm.UnPauseMusic();

		if(objectsToHide != null)
		{
			for(int i = 0;i<objectsToHide.Length;i++)
			{
				objectsToHide[i].SetActive(true);
			}
		}
		
		for(int i = 0;i<objectsToShow.Length;i++)
		{
			objectsToShow[i].SetActive(false);
		}
	}
}
