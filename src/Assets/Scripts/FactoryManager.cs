/*
 * Runs one timed round of the factory game. Start lays out three idle gifts. startGame either
 * plays the first-time camera intro, which ends in delayedStart, or prepares the producer and
 * calls startProduction after 4 seconds. startProduction sets the flags, starts the
 * self-rescheduling scheduleGift and increaseSpeed loops, and lets Update count the timer down. At
 * zero, Update cancels all pending Invokes, stops the machines 4 seconds later and calls endGame
 * at 6 seconds, which saves the best score and shows the results 2 seconds after that. Gift
 * reports catches through addPoints and bombExploded, and a bomb halts the machines for 3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FactoryManager : MonoBehaviour {

	public PunchMachine _puncher;

	public ObjectPoolScript _giftPool;

	public Text textTimer;
	public GameCamera _gameCamera;
	/// <summary>
	/// Gates InputActivatePunch. It is true from startProduction until stopProduction.
	/// </summary>
	bool puncherActive;

	/// <summary>
	/// While this is false, scheduleGift, increaseSpeed and fabricateGift do nothing and do not
	/// reschedule, which is how their loops die out. Gift.hitSound also reads it.
	/// </summary>
	public bool inProduction;


	/// <summary>
	/// Divides the gift interval and is read by Gift as its x movement per second. It ramps from 2
	/// up to 7.
	/// </summary>
	public float speed;

	public float timer = 30f;
	int score;
	public Text textScore;


	public GameObject b_playAgain;

	public GameObject _giftProucer;


	public SoundManager _soundManager;

	public GameObject basket;

	public GameObject[] turnOff;
	public GameObject[] turnOn;

	public Coletor _colector;

	public GameObject showScoreUI,emailUI,backLayer,_inputField,_nameField;
	public Button _enviar;
	public GameObject _newBest;

	public Text pontosUI;
	public GameObject b_cancel;
	public Text t_email;
	public GameObject b_playAgain2;

	public Text t_bestScore,t_bestScoreInGame;

	public GameObject[] rolos;
	public GameObject triggerSpeed,coelhoBonus,explosionEffect,painelTimer;
	
	private bool timeRunning;

	public GameObject tutorial;

	/// <summary>
	/// GameSettings writes 0 to this key and startGame writes 1, so the intro plays the first time
	/// and is skipped after the scene reloads.
	/// </summary>
	int firstPlay;

	public GameObject janela;
	
	/// <summary>
	/// Makes sure the red blink animation starts only once per round.
	/// </summary>
	bool redLight;

	public SoundRecipient soundBad;

	/// <summary>
	/// Set by checkScore only when this round beats the saved best, and read by sendEmailScore.
	/// </summary>
	bool newBest;

	string playerName = "sem nome";

	// Use this for initialization
	void Start () {


		timeRunning = false;
		// These three pooled gifts are placed as scenery before production starts.
		preFabricateGift(new Vector3(-11.7f,1.18f,3));
		preFabricateGift(new Vector3(-7.5f,1.18f,3));
		preFabricateGift(new Vector3(-3.7f,1.18f,3));

		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset key leads to the intro.
		firstPlay =  PlayerPrefs.GetInt("firstPlay");
	}

	public void restartGame()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void startGame()
	{
		if(firstPlay == 0)
		{
			_gameCamera.move(2);
			janela.SetActive(false);

			PlayerPrefs.SetInt("firstPlay",1);
		}	
		else
		{
			_gameCamera.move(1);
			_giftProucer.GetComponent<GiftProducer>().PrepareForProduction();
			// GiftProducer starts moving down 3 seconds after PrepareForProduction, and production
			// follows 1 second later.
			Invoke("startProduction",4f);
		}
	}

	public void delayedStart()
	{
		_giftProucer.GetComponent<GiftProducer>().PrepareForProduction();
		Invoke("startProduction",2.5f);
	}

	void startProduction()
	{
		inProduction = true;
		puncherActive = true;
		timeRunning = true;

		speed = 2;
		// The first gift comes after 1 second and the first speed step after 5.
		Invoke("scheduleGift",1);

		Invoke("increaseSpeed",5);

		turnOffWorldObjects();
		turnOnHUDObjects();

		coelhoBonus.GetComponent<coelhoBonus>().alive();
		
		// With the tutorial unseen, timeScale 0 holds the scaled-time Invokes and gives Update a
		// deltaTime of 0, so neither gifts nor the timer advance until turnOffTutorial restores 1
		// and starts the music.
		if(PlayerPrefs.GetInt("Tutorial") == 0)
		{
			backLayer.SetActive(true);
			tutorial.SetActive(true);


			Time.timeScale = 0f;
			
		}
		else
		{
			_soundManager.startMusic(0);
		}


		GameObject.Find("EsteiraEngine").GetComponent<OffsetScroller>().moving = true;
		GameObject.Find("EsteiraEngine2").GetComponent<OffsetScroller>().moving = true;

		// Shows 0 when no best score has been saved.
		t_bestScoreInGame.text = PlayerPrefs.GetInt("BestScore").ToString();
		
	}

	public void turnOffTutorial()
	{
		PlayerPrefs.SetInt("Tutorial",1);

		backLayer.SetActive(false);
		tutorial.SetActive(false);
		
		Time.timeScale = 1;
		
		_soundManager.startMusic(0);
		
	}


	void turnOffWorldObjects()
	{
		for(int i = 0;i<turnOff.Length;i++)
		{
			turnOff[i].SetActive(false);
		}


	}

	void turnOnHUDObjects()
	{

		for(int i = 0;i<turnOn.Length;i++)
		{
			turnOn[i].SetActive(true);
		}
	}

	void scheduleGift()
	{
		if(inProduction)
		{
			fabricateGift();

			// At speed 2 a gift comes every 1.5 to 2.5 seconds. At speed 7 one comes every 0.43 to
			// 0.71 seconds.
			float time = Random.Range(3f,5f);

			Invoke("scheduleGift",time/speed);
		}
	}

	public void addTime()
	{
		painelTimer.GetComponent<Animator>().Play("timerBlinkGreen");

		timer+=5;
	}

	void increaseSpeed()
	{
		if(inProduction)
		{
			// Starting from 2, the calls at 5, 10, 15, 20 and 25 seconds raise speed to 7. The
			// loop then stops, after nudging both conveyors 0.1 faster on each step.
			speed++;

			GameObject.Find("EsteiraEngine").GetComponent<OffsetScroller>().changeSpeed(0.1f);
			GameObject.Find("EsteiraEngine2").GetComponent<OffsetScroller>().changeSpeed(0.1f);


			if(speed>=7)
			{
				speed = 7;
			}
			else
			{
				Invoke("increaseSpeed",5);
			}

		}
	}

	// Update is called once per frame
	void Update () {
	
		if(timeRunning)
		{
			timer-=Time.deltaTime;
			// The cast truncates, so 4.9 seconds shows as 4.
			textTimer.text = ((int)timer).ToString();

			if(timer<=5)
			{
				if(!redLight)
				{
					redLight = true;

					painelTimer.GetComponent<Animator>().Play("timerBlinkRed");
				}		
			}

			// timeRunning is cleared inside this block, so it runs only once. CancelInvoke also
			// drops a pending turnOnMachines left by a bomb.
			if(timer<=0)
			{
				//stopGame
				inProduction = false;
				timeRunning = false;
				this.CancelInvoke();
				Invoke("stopProduction",4f);

				GameObject.Find("TuboCuspidor").GetComponent<Animator>().enabled = false;

				Invoke("endGame",6);

			}

		}		
	}

	void fabricateGift()
	{
		if(inProduction)
		{
			GameObject g = _giftPool.GetPooledObject();
			g.transform.position = new Vector3(-11.25f,3.55f,3);

			g.SetActive(true);

			_giftProucer.GetComponent<GiftProducer>().generateSmoke();
			if(_soundManager.soundOn)
			_giftProucer.GetComponent<AudioSource>().PlayDelayed(.35f);
		}

	}

	void preFabricateGift(Vector3 place)
	{
		GameObject g = _giftPool.GetPooledObject();
		g.transform.position = place;
		
		g.SetActive(true);
	}

	public void doublePoints()
	{
		// Doubles the current total, so a score of 12 becomes 24 and 0 stays 0.
		score+=score;
		_colector.goodObject();
		textScore.text = score.ToString();
	}


	public void addPoints(int _value)
	{
		score+=_value;

		// Any value that is not positive, including 0, takes the bad branch. A bad item (-1) on a
		// score of 0 still leaves the score at 0 because of the clamp below.
		if(_value>0)
		{
			playSoundCollect();
			_colector.goodObject();
		}
		else
		{
			soundBad.playSound();
			_colector.badObject();
		}


		if(score<=0)
		{
			score = 0;
		}

		textScore.text = score.ToString();
	}

	void playSoundCollect()
	{
		if(_soundManager.soundOn)
		{
			basket.GetComponent<AudioSource>().Play();
		}
	}

	void endGame()
	{
		Invoke("showUI",2f);

		// checkScore runs right away, so the best-score label is already set when showUI opens the
		// panel 2 seconds later.
		checkScore();
	}

	void stopProduction()
	{
		puncherActive = false;
		timeRunning = false;
		_soundManager.lowVolume();
		turnOffMachines();
	}

	void checkScore()
	{
		int bestScore = PlayerPrefs.GetInt("BestScore");

		// The comparison is strict, so equalling the best does not count as a new best.
		if(score>bestScore)
		{
			PlayerPrefs.SetInt("BestScore",score);
			newBest = true;
		}	

		t_bestScore.text = "Melhor: "+PlayerPrefs.GetInt("BestScore").ToString() + " pontos";
	}

	void showUI()
	{
		backLayer.SetActive(true);

		showScoreUI.SetActive(true);

		string msg = string.Empty;

	
		// The bands are below 50, 50–99, 100–149 and 150 or more. For example, 120 points gets the
		// third message.
		if(score<50)
			msg = "Coelho Aprendiz";
		else if(score>=50 && score<100)
			msg = "Coelho Profissional";
		else if(score>=100 && score<150)
			msg = "Coelho Veterano";
		else if(score>=150)
			msg = "Coelho Mestre";


		GameObject.Find("t_muitoBem").GetComponent<Text>().text = msg;
					

		pontosUI.text = score.ToString()+" PONTOS";

		b_playAgain.SetActive(true);

		for(int i = 0;i<turnOn.Length;i++)
		{
			turnOn[i].SetActive(false);
		}

	}


	public void inputYesEmail()
	{
		emailUI.SetActive(true);

		showScoreUI.SetActive(false);
	}

	public void inputNoEmail()
	{
		restartGame();
	}


	public void emailTyped()
	{
		emailAdress = _inputField.GetComponent<InputField>().text;

		// The send button becomes usable only once the text contains "@".
		if(emailAdress.Contains("@"))
		{
			_enviar.interactable = true;
			_enviar.gameObject.GetComponent<Image>().color = new Color(255,255,255,255);
		}
	}

	public void nameTyped()
	{
		playerName = _nameField.GetComponent<InputField>().text;
	}


	string emailAdress;


	public void sendEmailScore()
	{
		int scoreSent = -1;

		// Without a new best this sends the saved best. With one it sends this round's score,
		// which checkScore already saved.
		if(!newBest)
		{
			scoreSent = PlayerPrefs.GetInt("BestScore");
		}
		else
		{
			scoreSent = score;
		}

		string _eventName = "score";
		var properties = new Dictionary<string, object>();
		properties.Add("pontos", scoreSent);
		properties.Add("email", scoreSent + " - "+emailAdress+" - nome: "+playerName);
		// Sends the score and the typed address and name as properties of a custom Unity Analytics
		// event, then swaps the form for a confirmation text and a second play-again button.
		UnityEngine.Analytics.Analytics.CustomEvent(_eventName, properties);


		_inputField.SetActive(false);
		_enviar.gameObject.SetActive(false);
		b_cancel.SetActive(false);
		t_email.text = "Pontuação enviada com sucesso!";
		b_playAgain2.SetActive(true);
	}

	public void bombExploded()
	{

		// Once the timer has run out, a bomb arriving during the wind-down is ignored and does not
		// schedule a restart.
		if(timer<=0)
			return;


		_gameCamera.move(5);
		turnOffMachines();
		
		
		
		Invoke("turnOnMachines",3f);

		GameObject.Find("soundBomb").GetComponent<SoundRecipient>().playSound();

		explosionEffect.SetActive(true);
		explosionEffect.GetComponent<Animator>().SetInteger("ex",1);

	}

	void turnOnMachines()
	{
		// If the round is still running, this restarts every machine and the gift and speed loops.
		// Otherwise it stops production.
		if(timeRunning)
		{

		// Clears anything still pending so each loop is started exactly once below. speed is not
		// reset, so the ramp continues from its current value.
		CancelInvoke();

		inProduction = true;

		triggerSpeed.SetActive(true);

		GameObject.Find("EsteiraEngine").GetComponent<OffsetScroller>().moving = true;
		GameObject.Find("EsteiraEngine2").GetComponent<OffsetScroller>().moving = true;

		for(int i = 0;i<rolos.Length;i++)
		{
			rolos[i].GetComponent<Animator>().speed = 1;
		}

		foreach(GameObject g in _giftPool.pooledObjects)
		{
			g.GetComponent<Gift>().keepMoving();
		}	



		coelhoBonus.GetComponent<coelhoBonus>().startMoving();

		
		Invoke("scheduleGift",1);

		Invoke("increaseSpeed",5);

		}		
		else
		{
			stopProduction();
		}



	}

	/// <summary>
	/// Halts the conveyors, rollers, bonus object and every pooled gift. Clearing inProduction
	/// makes the gift and speed loops end at their next call.
	/// </summary>
	void turnOffMachines()
	{
		inProduction = false;

		triggerSpeed.SetActive(false);

		GameObject.Find("EsteiraEngine").GetComponent<OffsetScroller>().moving = false;
		GameObject.Find("EsteiraEngine2").GetComponent<OffsetScroller>().moving = false;



		coelhoBonus.GetComponent<coelhoBonus>().stopMoving();

		for(int i = 0;i<rolos.Length;i++)
		{
			rolos[i].GetComponent<Animator>().speed = 0;
		}

		foreach(GameObject g in _giftPool.pooledObjects)
		{
			g.GetComponent<Gift>().stopMoving();
		}		
	}

	public void cancelPressed()
	{
		restartGame();
	}

	public void InputActivatePunch()
	{	
		// Punches are ignored before startProduction and after stopProduction.
		if(puncherActive)
		_puncher.activatePunch();
	}		
}	
