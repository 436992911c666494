/*
 * Blinks a UI Image by toggling it every half second, as SimpleLight does for sprites.
 */
using UnityEngine;
using UnityEngine.UI;
public class SimpleLightHuD : MonoBehaviour {
    public bool startOff;
    bool isOn;

    void Start()
    {
        if (startOff)
        {
            turnOff();
        }
        else
        {
            isOn = true;
        }
        // Because the first toggle runs immediately, setting startOff makes the image show at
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
        GetComponent<Image>().enabled = true;
        isOn = true;
    }
    void turnOff()
    {
        GetComponent<Image>().enabled = false;
        isOn = false;
    }
  
}
