/*
 * Blinks this sprite by toggling its renderer every half second, and startOff picks the initial
 * state.
 */
using UnityEngine;

public class SimpleLight : MonoBehaviour {
    public bool startOff;
    bool isOn;

	void Start () {
        if (startOff)
        {
            turnOff();
        }
        else
        {
            isOn = true;
        }
        // The first toggle runs at time zero, so a light that does not start off goes dark at
        // once.
        InvokeRepeating("lightRoutine", 0, .5f);
    }

    void lightRoutine()
    {
        if (isOn)
        {
            turnOff();
        }
        else
        {
            lightUp();
        }
    }

    void lightUp()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        isOn = true;
    }
    void turnOff()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        isOn = false;
    }
	
	void Update () {
		
	}
}
