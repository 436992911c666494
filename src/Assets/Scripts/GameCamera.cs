/*
 * Picks a field of view from the screen aspect at Start and drives the camera Animator through its
 * integer "move" parameter. It also runs a three-bubble intro dialogue that advances every 2
 * seconds or on a button press, then hands off to FactoryManager.delayedStart.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {

	public GameObject balao1,balao2,balao3;
	public GameObject buttonDialogue;

	private int act;
	public SoundRecipient diag1;
	// Use this for initialization
	void Start () {

		act = 0;
		// A 4:3 screen (1.33) gets 72, 16:9 (1.78) gets 61, and 16:10 (1.6) falls between and gets
		// 68.
		if(Camera.main.aspect < 1.4)
			Camera.main.fieldOfView = 72f;

		else if(Camera.main.aspect > 1.7)
			Camera.main.fieldOfView = 61f;

		else
			Camera.main.fieldOfView = 68f;
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void move(int dir)
	{
		this.GetComponent<Animator>().SetInteger("move",dir);
	}

	public void resetMove()
	{
		this.GetComponent<Animator>().SetInteger("move",0);
	}

	public void firstFloor()
	{
		act = 1;
		balao1.SetActive(true);
		buttonDialogue.SetActive(true);

		Invoke("act2",2f);

		diag1.playVaried();
	}

	void act2()
	{
		balao1.SetActive(false);
		balao2.SetActive(true);
		act = 2;
		diag1.playVaried();
		Invoke("act3",2f);
	}

	void act3()
	{
		balao2.SetActive(false);
		balao3.SetActive(true);
		act = 3;
		diag1.playVaried();
		Invoke("endAct",2f);
	}

	void endAct()
	{
		balao3.SetActive(false);
		buttonDialogue.SetActive(false);
		move(3);
		GameObject.Find("FactoryManager").GetComponent<FactoryManager>().delayedStart();
	}

	public void dialoguePressed()
	{
		// Cancelling the timed step first makes a press advance exactly one step. With act still
		// 0, the press does nothing.
		CancelInvoke();

		if(act == 1)
			act2();
		else if(act == 2)
			act3();
		else if(act == 3)
			endAct();
	}
}
