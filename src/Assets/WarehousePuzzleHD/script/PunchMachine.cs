/*
 * Plays the punch animation and sound once per cycle; punching blocks repeat triggers until
 * resetPunch clears both the goPunch parameter and the flag.
 */
using UnityEngine;

public class PunchMachine : MonoBehaviour {
    public SoundManager soundManager;
    bool punching;
	void Start () {
        punching = false;
	}
	
	void Update () {
		
	}

    public void activatePunch()
    {
        if (!punching)
        {
            punching = true;
            GetComponent<Animator>().SetInteger("goPunch", 1);
            // The sound plays only when the shared setting has sound on.
            if (soundManager.soundOn)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
    public void resetPunch()
    {
        GetComponent<Animator>().SetInteger("goPunch", 0);
        punching = false;
    }
}
