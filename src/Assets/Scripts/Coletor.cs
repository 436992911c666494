/*
 * Gives the collector visual feedback. goodObject and badObject set reaction sprites, and one
 * second later returnDefaultState restores the red light, default mouth and default eyes.
 */
using UnityEngine;

public class Coletor : MonoBehaviour {

	public Sprite redLight,greenLight;
	public SpriteRenderer _light;

	public SpriteRenderer _mouth;
	public Sprite defaultMouth,happyMouth,angryMouth;

	public SpriteRenderer _eyes;
	public Sprite defaultEyes,closedEyes;


	// Use this for initialization
	void Start () {


	
	}


	public void goodObject()
	{
		// Dropping the pending restore means a quick second catch gets a full second of reaction
		// instead of being reset early.
		this.CancelInvoke();

		_light.sprite = greenLight;
		_mouth.sprite = happyMouth;
		_eyes.sprite = closedEyes;

		Invoke("returnDefaultState",1);

	}

	public void badObject()
	{
		this.CancelInvoke();

		// Only the mouth changes, so a bad catch right after a good one keeps the green light and
		// closed eyes until the restore runs.
		_mouth.sprite = angryMouth;

		Invoke("returnDefaultState",1);		
	}


	void returnDefaultState()
	{
		_light.sprite = redLight;

		_mouth.sprite = defaultMouth;

		_eyes.sprite = defaultEyes;
	}
}
