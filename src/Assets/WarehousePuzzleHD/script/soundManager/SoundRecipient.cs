/*
 * Plays this object's AudioSource only while the linked SoundManager has sound on; playVaried also
 * randomizes the pitch.
 */
using UnityEngine;

public class SoundRecipient : MonoBehaviour {
    public SoundManager sm;
	void Start () {
		
	}


    public void playSound()
    {
        if (sm.soundOn)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void playVaried()
    {
        if (sm.soundOn)
        {
            // The pitch stays changed for later playSound calls.
            GetComponent<AudioSource>().pitch = Random.Range(.7f, 1.2f);
           GetComponent<AudioSource>().Play();
        }
    }
	
}
