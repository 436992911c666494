/*
 * Shows the sound state on this button by swapping its normal and pressed sprites. Start picks the
 * pair from the SoundManager flag, and either public method can switch the look later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour {

	public Sprite soundOn,soundOnPressed,soundOff,soundOffPressed;
	public SoundManager _settings;
	
	void Start () {

		if(_settings.soundOn)
			buttonSoundOn();
		else
			buttonSoundOff();
	}

	public void buttonSoundOn()
	{
		this.GetComponent<Image>().sprite = soundOn;
		
		// A new SpriteState replaces the whole state, so any other transition sprites on the
		// Button are cleared and only the pressed one is kept.
		SpriteState spriteState = new SpriteState();
		spriteState.pressedSprite = soundOnPressed;	
		this.GetComponent<Button>().spriteState = spriteState;
	}

	public void buttonSoundOff()
	{
		this.GetComponent<Image>().sprite = soundOff;

		SpriteState spriteState = new SpriteState();
		spriteState.pressedSprite = soundOffPressed;	
		this.GetComponent<Button>().spriteState = spriteState;		
	}
}
