/*
 * Holds the game's sound on/off state, read from PlayerPrefs at start and saved on toggle, and
 * drives the background noise and music that other scripts check soundOn against.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public bool soundOn;

    public ButtonSound _bSound;
    public AudioSource _backgroundNoise;

    void Start() {
        checkSound();
        if (soundOn){
            _backgroundNoise.Play();
        }
    }

    void checkSound()
    {
        // Only a stored 1 turns sound on; any other or missing value leaves soundOn as set in the
        // inspector.
        if (PlayerPrefs.GetInt("SoundOn") == 1)
        {
            soundOn = true;
        }
    }

    public void startMusic(float _delay) {
        // Background noise stops even when sound is off, and music then starts after _delay
        // seconds.
        _backgroundNoise.Stop();
        if (soundOn) {
            GetComponent<AudioSource>().PlayDelayed(_delay);
        }
    }

    public void toggleSound() {
        if (soundOn) {
            PlayerPrefs.SetInt("SoundOn", 0);
            soundOn = false;
            GetComponent<AudioSource>().Pause();
            _bSound.buttonSoundOff();            
        }
        else {
            PlayerPrefs.SetInt("SoundOn", 1);
            GetComponent<AudioSource>().Play();
            soundOn = true;
            _bSound.buttonSoundOn();
        }
    }

    public void PauseMusic() {
        GetComponent<AudioSource>().Pause();
    }

    public void lowVolume() {
        GetComponent<AudioSource>().volume = 0.2f;
    }

    public void UnPauseMusic() {
        if (soundOn) {
            GetComponent<AudioSource>().UnPause();
        }
    }
}
