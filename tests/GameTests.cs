// One short test for each thing a player does, played through the levels that player/ builds, then the rules
// that those rest on. The engine's state is shared: the tests of this one class run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Every console line of the game lands here. Seen is everything written since this test began.
	/// </summary>
	readonly StringWriter screen = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test. So each test starts from erased prefs, the
	/// default aspect, fresh output and a new boot.
	/// </summary>
	public GameTests()
	{
		Console.SetOut(screen);
		PlayerPrefs.DeleteAll();
		Levels.aspect = 16f / 9;
		Engine.Boot(Levels.All);
	}

	string Seen => screen.ToString();

	/// <summary>
	/// Looked up on each use, because reloading Main brings a different FactoryManager.
	/// </summary>
	static FactoryManager Fm => GameObject.Find("FactoryManager").GetComponent<FactoryManager>();

	static void Run(float seconds) => Engine.Run(seconds);

	/// <summary>
	/// Sends with no argument, the way a button does.
	/// </summary>
	static void Send(string name, string method) => GameObject.Find(name).SendMessage(method);

	static int Pref(string key) => PlayerPrefs.GetInt(key);

	// A later play, the tutorial as recorded: Main loaded again, Play, and production has just started.
	static FactoryManager Produce(int tutorial = 1)
	{
		// 4.1 seconds covers 2.1 to Preloader and 2 more to Main. With firstPlay set, Play skips
		// the intro. Play-again reloads Main, 0.1 seconds lets it load, and 4.1 seconds passes the
		// point where production starts, between 3.1 and 4.1 seconds after Play.
		Run(4.1f);
		PlayerPrefs.SetInt("firstPlay", 1);
		// The default of 1 skips the tutorial. 0 shows it and stops time.
		PlayerPrefs.SetInt("Tutorial", tutorial);
		Send("InputManager", "buttonPlayAgainPressed");
		Run(0.1f);
		Send("InputManager", "buttonPlayPressed");
		Run(4.1f);
		return Fm;
	}

	// A gift from the pool, a bomb or not, worth that much, put at (x, y).
	static GameObject Put(float x, float y, int value, bool bomb = false)
	{
		var g = Fm._giftPool.GetPooledObject();
		// Reactivating a gift rolls it again. The loop rerolls until the bomb sprite matches what
		// is asked, then overrides the rolled position and value.
		do
		{
			g.SetActive(false);
			g.SetActive(true);
		}
		while ((g.GetComponent<SpriteRenderer>().sprite.name == "bomb") != bomb);
		g.transform.position = new Vector3(x, y, 3);
		g.GetComponent<Gift>().pointValue = value;
		return g;
	}

	static void Punch()
	{
		// 0.2 seconds passes push at 0.1 but not resetPunch at 0.4.
		Engine.Press(KeyCode.Space);
		Run(0.2f);
	}

	[Fact]
	public void StartUpWritesTheDefaultsOnTheFirstBootAndLoadsMain()
	{
		Run(2.1f);
		Assert.Equal(1, Application.loadedLevel);
		// A first boot writes sound on, best 0, tutorial and intro not yet seen, and the FirstBoot
		// mark.
		Assert.Equal(new[] { 1, 0, 0, 0, 1 }, new[] { "SoundOn", "BestScore", "Tutorial", "firstPlay", "FirstBoot" }.Select(Pref));
		Assert.Contains("analytics gameStarted", Seen);
		Run(2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("level Main", Seen);
	}

	[Fact]
	public void ALaterBootKeepsTheSettingsAndOnlyRearmsTheIntro()
	{
		foreach (var key in new[] { "FirstBoot", "BestScore", "Tutorial", "firstPlay" })
			PlayerPrefs.SetInt(key, 7);
		Engine.Boot(Levels.All);
		Run(4.1f);
		// FirstBoot already set leaves BestScore and Tutorial at 7. firstPlay goes back to 0.
		// SoundOn, erased by the constructor, reads 0, so the button shows soundOff and no
		// background noise plays.
		Assert.Equal(new[] { 0, 7, 7, 0 }, new[] { "SoundOn", "BestScore", "Tutorial", "firstPlay" }.Select(Pref));
		Assert.Contains("analytics gameStarted", Seen);
		Assert.Contains("ButtonSound sprite soundOff", Seen);
		Assert.DoesNotContain("backgroundNoise sound", Seen);
	}

	[Fact]
	public void TheFirstPlayShowsTheIntroThenStartsProduction()
	{
		Run(4.1f);
		Send("InputManager", "buttonPlayPressed");
		Assert.False(Fm.janela.activeSelf);
		Assert.Contains("GameCamera plays move=2", Seen);
		Assert.Equal(1, Pref("firstPlay"));
		var camera = Fm._gameCamera;
		// Timeline: firstFloor at 2 seconds shows balao1. The press shows balao2, then 2 seconds
		// bring balao3 and 2 more close the dialogue after three diag1 sounds. Then move=3, and
		// 2.6 seconds later production is on.
		Run(2.1f);
		Assert.True(camera.balao1.activeSelf && camera.buttonDialogue.activeSelf);
		Assert.Contains("diag1 sound, pitch", Seen);
		Send("GameCamera", "dialoguePressed");
		Assert.True(camera.balao2.activeSelf);
		Run(2);
		Assert.True(camera.balao3.activeSelf);
		Run(2);
		Assert.False(camera.balao3.activeSelf || camera.buttonDialogue.activeSelf);
		Assert.Equal(3, Seen.Split('\n').Count(l => l.Contains("diag1 sound")));
		Assert.Contains("GameCamera plays move=3", Seen);
		Run(2.6f);
		Assert.True(Fm.inProduction);
		Send("FactoryManager", "turnOffTutorial");
		Run(0.5f);
		Assert.Contains("GiftProducer plays moveDown=1", Seen);
	}

	[Fact]
	public void ALaterPlayPansStraightToTheFactory()
	{
		Run(4.1f);
		Send("InputManager", "buttonPlayPressed");
		// The first Play set firstPlay to 1, so the play after this reload pans with move=1.
		Send("InputManager", "buttonPlayAgainPressed");
		Run(0.1f);
		Send("InputManager", "buttonPlayPressed");
		Assert.Contains("GameCamera plays move=1", Seen);
		Assert.True(Fm.janela.activeSelf);
		Run(3.1f);
		Assert.Contains("GiftProducer plays moveDown=1", Seen);
		Assert.False(Fm.inProduction);
		Run(1);
		Assert.True(Fm.inProduction);
		Assert.False(Fm._gameCamera.balao1.activeSelf);
	}

	[Fact]
	public void TheTutorialStopsTimeUntilItIsDismissed()
	{
		var fm = Produce(tutorial: 0);
		Assert.True(fm.tutorial.activeSelf && fm.backLayer.activeSelf);
		// The tutorial holds timeScale at 0 and keeps the music off until turnOffTutorial.
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("SoundManager sound", Seen);
		Send("FactoryManager", "turnOffTutorial");
		Run(0.1f);
		Assert.False(fm.tutorial.activeSelf || fm.backLayer.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Pref("Tutorial"));
		Assert.Contains("SoundManager sound", Seen);
	}

	[Fact]
	public void ProductionScrollsTheBeltsAndSendsGiftsFasterAndFaster()
	{
		var fm = Produce();
		Assert.False(fm.tutorial.activeSelf);
		Assert.Contains("SoundManager sound", Seen);
		Assert.False(fm.janela.activeSelf);
		Assert.True(fm.turnOn[0].activeSelf);
		Assert.Equal("0", fm.t_bestScoreInGame.text);
		var belt = GameObject.Find("EsteiraEngine").GetComponent<Renderer>().sharedMaterial;
		// One gift already on the belt, tracked by index. It moves 2 units in the first second.
		var onBelt = fm._giftPool.pooledObjects[2].transform;
		float x = onBelt.position.x, offset = belt.GetTextureOffset("_MainTex").x;
		Run(1);
		Assert.Equal(x + 2, onBelt.position.x, 1);
		Assert.NotEqual(offset, belt.GetTextureOffset("_MainTex").x);
		Assert.Contains("shown gift(Clone)", Seen);
		Assert.Contains("shown smoke(Clone)", Seen);
		Run(4);
		Assert.Contains("GiftProducer sound", Seen);
		// The speed steps up while production runs: 3 after 5 seconds, 7 after 25, when the second
		// belt scrolls at 1.
		Assert.Equal(3, fm.speed);
		Run(20);
		Assert.Equal(7, fm.speed);
		Assert.Equal(1, GameObject.Find("EsteiraEngine2").GetComponent<OffsetScroller>().scrollSpeed, 3);
	}

	[Fact]
	public void AGiftIsAGoodOneOrABadOneWithItsValue()
	{
		Run(4.1f);
		var g = Fm._giftPool.GetPooledObject();
		var gift = g.GetComponent<Gift>();
		// 400 rerolls of one gift. A label shows only when the value is above 3. Bad items are
		// worth -1, and 240 to 320 positive values means 60% to 80% good gifts.
		var values = Enumerable.Range(0, 400).Select(i =>
		{
			g.SetActive(true);
			g.SetActive(false);
			Assert.Equal(gift.pointValue > 3 ? gift.pointValue.ToString() : "", gift.textPoint.text);
			return gift.pointValue;
		}).ToList();
		Assert.Equal(new[] { -1, 3, 5, 6, 7, 8, 9 }, values.Distinct().OrderBy(v => v));
		Assert.InRange(values.Count(v => v > 0), 240, 320);
	}

	[Fact]
	public void ThePunchPutsAGiftInReachIntoTheBasketAndTheOthersGoToTheTrash()
	{
		var fm = Produce();
		// x 3 is inside reach (2..4). x 7.5 is not, so that gift rides on into the trash box and
		// scores nothing. The score is the 5 from the first.
		var inReach = Put(3, 1.18f, 5);
		var passing = Put(7.5f, 1.18f, 5);
		Run(0.1f);
		Punch();
		Assert.Contains("PunchMachine plays goPunch=1", Seen);
		Assert.Contains("PunchMachine sound", Seen);
		Assert.Contains("gift(Clone) enters basket", Seen);
		Assert.False(inReach.activeSelf);
		Run(0.3f);
		Assert.Contains("gift(Clone) enters trash", Seen);
		Assert.False(passing.activeSelf);
		Assert.Equal("5", fm.textScore.text);
	}

	[Fact]
	public void ThePunchFiresOnlyInProductionAndOnceUntilItResets()
	{
		Run(4.1f);
		// Before production, space starts no punch.
		Punch();
		Assert.DoesNotContain("goPunch", Seen);
		Produce();
		// A key other than space punches nothing.
		Engine.Press(KeyCode.D);
		Punch();
		Assert.Single(Seen.Split('\n'), l => l.Contains("goPunch=1"));
		// By now resetPunch has run, so a second punch works. After 35 more seconds the timer has
		// ended production and a third is ignored.
		Run(0.4f);
		Punch();
		Assert.Equal(2, Seen.Split('\n').Count(l => l.Contains("goPunch=1")));
		Run(35);
		Punch();
		Assert.Equal(2, Seen.Split('\n').Count(l => l.Contains("goPunch=1")));
	}

	[Fact]
	public void AGiftInTheBasketScoresAndTheCollectorSmiles()
	{
		var fm = Produce();
		// Dropped straight into the basket: 7 points, doubled to 14. One second later the
		// collector goes back to red light and default mouth.
		Put(3, -2, 7);
		Run(0.1f);
		Assert.Equal("7", fm.textScore.text);
		Assert.Contains("basket sound", Seen);
		Assert.Contains("_light sprite greenLight", Seen);
		Assert.Contains("_mouth sprite happyMouth", Seen);
		Send("FactoryManager", "doublePoints");
		Assert.Equal("14", fm.textScore.text);
		Run(1);
		Assert.Contains("_light sprite redLight", Seen);
		Assert.Contains("_mouth sprite defaultMouth", Seen);
	}

	[Fact]
	public void ABadItemTakesAPointButTheScoreNeverGoesBelowZero()
	{
		var fm = Produce();
		// -1 on a score of 0 stays 0. Then 0 + 3 - 1 gives 2.
		Put(3, -2, -1);
		Run(0.1f);
		Assert.Equal("0", fm.textScore.text);
		Assert.Contains("soundBad sound", Seen);
		Assert.Contains("_mouth sprite angryMouth", Seen);
		Put(3, -2, 3);
		Run(0.1f);
		Put(3, -2, -1);
		Run(0.1f);
		Assert.Equal("2", fm.textScore.text);
	}

	[Fact]
	public void ABombStopsTheMachinesForThreeSeconds()
	{
		var fm = Produce();
		var belt = GameObject.Find("EsteiraEngine").GetComponent<OffsetScroller>();
		// A bomb in the basket stops the belts, the rollers and the speed trigger. After 3.1
		// seconds everything runs again.
		Put(3, -2, -1, bomb: true);
		Run(0.1f);
		Assert.Contains("GameCamera plays move=5", Seen);
		Assert.Contains("soundBomb sound", Seen);
		Assert.Contains("explosion plays ex=1", Seen);
		Assert.Contains("rolo1 speed 0", Seen);
		Assert.False(fm.inProduction || belt.moving || fm.triggerSpeed.activeSelf);
		Run(1);
		Assert.False(fm.explosionEffect.activeSelf);
		Run(2);
		Assert.True(fm.inProduction && belt.moving && fm.triggerSpeed.activeSelf);
		Assert.Contains("rolo1 speed 1", Seen);
	}

	[Fact]
	public void ABombAtTheEndLeavesTheMachinesOff()
	{
		var fm = Produce();
		// With 1 second left the game ends during the bomb pause, so the machines stay off. The
		// test expects a second bomb to start no new camera move.
		fm.timer = 1;
		fm.bombExploded();
		Run(5.2f);
		Assert.Contains("SoundManager volume 0.2", Seen);
		Assert.DoesNotContain("rolo1 speed 1", Seen);
		Assert.False(fm.inProduction);
		fm.bombExploded();
		Assert.Single(Seen.Split('\n'), l => l.Contains("move=5"));
	}

	[Fact]
	public void TheBonusRabbitAddsTimeInTheBasketAndIsGoneInTheTrash()
	{
		var fm = Produce();
		var rabbit = fm.coelhoBonus.transform;
		float start = rabbit.position.x, since = Time.time;
		// The rabbit leaves its start once, 14.8 to 25.2 seconds into production.
		while (rabbit.position.x == start)
			Run(0.1f);
		Assert.InRange(Time.time - since, 14.8f, 25.2f);
		rabbit.position = new Vector3(3, 1.18f, 3);
		float timer = fm.timer;
		Punch();
		// A punched rabbit adds 4.7 to 5 seconds and goes back to its start. At (9, 2.4) it is
		// inside the trash box and turns off.
		Assert.InRange(fm.timer, timer + 4.7f, timer + 5);
		Assert.Contains("painelTimer plays timerBlinkGreen", Seen);
		Assert.Contains("soundCoelho sound", Seen);
		Assert.Equal(start, rabbit.position.x);
		rabbit.position = new Vector3(9, 2.4f, 3);
		Run(0.1f);
		Assert.False(fm.coelhoBonus.activeSelf);
	}

	[Fact]
	public void TheTimerRunsOutAndTheResultShows()
	{
		var fm = Produce();
		// After 25 seconds the timer reads 4 and blinks red. Five seconds on, production stops.
		// Four more turn the music down. Two more set the best-score text, and two more show the
		// result panel.
		Run(25);
		Assert.Equal("4", fm.textTimer.text);
		Assert.Contains("painelTimer plays timerBlinkRed", Seen);
		Run(5);
		Assert.Contains("TuboCuspidor Animator off", Seen);
		Assert.False(fm.inProduction);
		Run(4);
		Assert.Contains("SoundManager volume 0.2", Seen);
		Assert.Contains("rolo1 speed 0", Seen);
		Run(2);
		Assert.Equal("Melhor: 0 pontos", fm.t_bestScore.text);
		Assert.False(fm.showScoreUI.activeSelf);
		Run(2);
		Assert.True(fm.showScoreUI.activeSelf && fm.b_playAgain.activeSelf);
		Assert.Equal("0 PONTOS", fm.pontosUI.text);
		Assert.Contains("t_muitoBem text Coelho Aprendiz", Seen);
		Assert.False(fm.turnOn[0].activeSelf);
	}

	[Fact]
	public void TheRankHasFourBandsAndTheBestScoreIsKeptOnlyWhenBeaten()
	{
		Run(4.1f);
		PlayerPrefs.SetInt("BestScore", 60);
		// Points add up: 49 is Aprendiz, 50 Profissional, 100 Veterano, 150 Mestre. The best of 60
		// is replaced only by 100 and then 150.
		foreach (var (points, rank, best) in new[] { (49, "Aprendiz", 60), (1, "Profissional", 60), (50, "Veterano", 100), (50, "Mestre", 150) })
		{
			Fm.addPoints(points);
			Send("FactoryManager", "checkScore");
			Send("FactoryManager", "showUI");
			Assert.Equal("Coelho " + rank, GameObject.Find("t_muitoBem").GetComponent<Text>().text);
			Assert.Equal(best, Pref("BestScore"));
			Assert.Equal("Melhor: " + best + " pontos", Fm.t_bestScore.text);
		}
	}

	[Fact]
	public void TheScoreIsSentWithTheEmailAndTheName()
	{
		Run(4.1f);
		var fm = Fm;
		fm.addPoints(12);
		Send("FactoryManager", "checkScore");
		Send("FactoryManager", "inputYesEmail");
		Assert.True(fm.emailUI.activeSelf);
		Assert.False(fm.showScoreUI.activeSelf);
		GameObject.Find("_inputField").GetComponent<InputField>().text = "ana@x.com";
		Send("FactoryManager", "emailTyped");
		GameObject.Find("_nameField").GetComponent<InputField>().text = "Ana";
		Send("FactoryManager", "nameTyped");
		Send("FactoryManager", "sendEmailScore");
		// The score goes out both as pontos and inside the email string, with the typed name.
		Assert.Contains("analytics score pontos=12, email=12 - ana@x.com - nome: Ana", Seen);
		Assert.False(fm._inputField.activeSelf || fm._enviar.gameObject.activeSelf || fm.b_cancel.activeSelf);
		Assert.Equal("Pontuação enviada com sucesso!", fm.t_email.text);
		Assert.True(fm.b_playAgain2.activeSelf);
		// Each of these reloads Main, which the test sees as a new FactoryManager.
		foreach (var restart in new[] { "inputNoEmail", "cancelPressed" })
		{
			Send("FactoryManager", restart);
			Run(0.1f);
			Assert.NotSame(fm, Fm);
			fm = Fm;
		}
	}

	[Fact]
	public void EnviarWaitsForAnAtAndTheBestKeptIsSentUnlessBeaten()
	{
		Run(4.1f);
		PlayerPrefs.SetInt("BestScore", 60);
		Fm.addPoints(12);
		Send("FactoryManager", "checkScore");
		Send("FactoryManager", "inputYesEmail");
		var email = GameObject.Find("_inputField").GetComponent<InputField>();
		email.text = "ana";
		Send("FactoryManager", "emailTyped");
		Assert.False(Fm._enviar.interactable);
		email.text = "ana@x.com";
		Send("FactoryManager", "emailTyped");
		Assert.True(Fm._enviar.interactable);
		Send("FactoryManager", "sendEmailScore");
		// A kept best of 60 beats 12, so 60 is what gets sent. An empty name becomes "sem nome".
		Assert.Contains("analytics score pontos=60, email=60 - ana@x.com - nome: sem nome", Seen);
	}

	[Fact]
	public void RestartLoadsMainAgainAndKeepsWhatWasRecorded()
	{
		Run(4.1f);
		Send("InputManager", "buttonPlayPressed");
		Fm.addPoints(8);
		Send("FactoryManager", "checkScore");
		// Clearing the output shows that a reload writes no new gameStarted.
		screen.GetStringBuilder().Clear();
		Send("FactoryManager", "restartGame");
		Run(0.1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("level Main", Seen);
		Assert.DoesNotContain("gameStarted", Seen);
		Assert.True(Fm.janela.activeSelf);
		// checkScore recorded 8 as the best over 0, and the reload keeps both prefs.
		Assert.Equal(new[] { 8, 1 }, new[] { "BestScore", "firstPlay" }.Select(Pref));
	}

	[Fact]
	public void TheSoundButtonSwitchesEverySound()
	{
		Run(4.1f);
		Assert.True(GameObject.Find("backgroundNoise").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("ButtonSound sprite soundOn", Seen);
		Send("SoundManager", "toggleSound");
		Assert.Equal(0, Pref("SoundOn"));
		Assert.Contains("ButtonSound sprite soundOff", Seen);
		screen.GetStringBuilder().Clear();
		// With sound off, a good and a bad score make no sound lines at all.
		Fm.addPoints(3);
		Fm.addPoints(-1);
		Assert.DoesNotContain(" sound", Seen);
		Send("SoundManager", "toggleSound");
		Assert.Equal(1, Pref("SoundOn"));
		Assert.Contains("SoundManager sound", Seen);
		Assert.Contains("ButtonSound sprite soundOn", Seen);
	}

	[Fact]
	public void PauseStopsTimeAndTheMusicUntilPressedAgain()
	{
		var fm = Produce();
		var punchButton = GameObject.Find("ButtonAtivar");
		Send("Pause", "buttonPressed");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("SoundManager sound paused", Seen);
		Assert.False(punchButton.activeSelf);
		Assert.Contains("shown pauseMenu", Seen);
		float timer = fm.timer;
		// With timeScale 0 a second of play leaves the timer unchanged.
		Run(1);
		Assert.Equal(timer, fm.timer);
		Send("Pause", "buttonPressed");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("SoundManager sound goes on", Seen);
		Assert.True(punchButton.activeSelf);
		Assert.Contains("hidden pauseMenu", Seen);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Run(4.1f);
		// Clicking writes an "opens" line with the store page instead of opening it.
		Send("MoreGames", "Click");
		Assert.Contains("opens https://play.google.com/store/apps/details?id=com.AldaNix.LigaSustentavel&hl=pt_BR", Seen);
	}

	[Fact]
	public void TheFactoryLivesOnItsOwn()
	{
		Run(4.1f);
		var cloud = GameObject.Find("cloud").transform;
		float x = cloud.position.x;
		Run(5.1f);
		foreach (var change in new[] { "eyes sprite closedEyes", "boca sprite", "SimpleLight dark", "SimpleLight lit", "SimpleLightHuD Image off", "SquareLight colour RGBA" })
			Assert.Contains(change, Seen);
		// The cloud drifts 1 unit a second to the left. Past x -25 it wraps to 40 within one
		// 0.02-second step.
		Assert.Equal(x - 5.1f, cloud.position.x, 1);
		cloud.position = new Vector3(-24.99f, 0, 0);
		Run(0.02f);
		Assert.Equal(40, cloud.position.x, 1);
		var layered = GameObject.Find("SortingLayer").GetComponent<Renderer>();
		Assert.Equal(("MiddleFront", 11), (layered.sortingLayerName, layered.sortingOrder));
	}

	[Fact]
	public void TheFieldOfViewFollowsTheScreensShape()
	{
		foreach (var (aspect, fieldOfView) in new[] { (1.3f, 72), (1.5f, 68), (1.8f, 61) })
		{
			Levels.aspect = aspect;
			// Each shape reloads Main, which reads Levels.aspect while it builds. 0.04 seconds
			// then lets the camera set its field of view.
			Application.LoadLevel(2);
			Run(0.04f);
			Assert.Equal(fieldOfView, Camera.main.fieldOfView);
		}
	}

	[Fact]
	public void ThePoolReusesAFreeObjectAndGrowsWhenNoneIsFree()
	{
		Run(4.1f);
		var pool = Fm._giftPool;
		// The pool starts with 20 clones, and index 3 is the one it hands back here. Once all are
		// active it adds a 21st at the end and returns it.
		Assert.Same(pool.pooledObjects[3], pool.GetPooledObject());
		foreach (var g in pool.pooledObjects)
			g.SetActive(true);
		var grown = pool.GetPooledObject();
		Assert.Equal(21, pool.pooledObjects.Count);
		Assert.Same(grown, pool.pooledObjects[20]);
	}
}
