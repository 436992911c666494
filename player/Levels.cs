// The game's levels as Unity's editor made them: the real scripts on plain objects, every field wired,
// blank placeholder art (a sprite is only a name), trigger boxes and clip events for the animations.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene's objects in code. All pairs each level's name with its builder, in load
/// order. The tests expect Application.loadedLevel to be 1 in Preloader and 2 in Main, which are
/// their places in All.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Read only when Factory builds the camera, so a new value counts from the next load of Main.
	/// The tests set 1.3, 1.5 and 1.8 and expect fields of view 72, 68 and 61.
	/// </summary>
	public static float aspect = 16f / 9;
	public static (string, Action)[] All = { ("Loader", () => Add<Loader>(Make("Loader"))), ("Preloader", Preloader), ("Main", Factory) };

	static void Preloader()
	{
		Add<GameSettings>(Make("GameSettings"));
		var logo = Make("logo");
		Add<FadeLogo>(logo);
		var fade = Add<Animator>(logo);
		// A clip event that calls loadMain 2 seconds into fade. The tests see level 1 after 2.1
		// seconds and Main after 2 more.
		fade.On("fade", 2, "loadMain");
		fade.Play("fade");
	}

	/// <summary>
	/// Objects made inactive here are templates or panels that the scripts switch on later. Links
	/// between components are set right after each one is added.
	/// </summary>
	static void Factory()
	{
		var camera = Make("GameCamera");
		Add<Camera>(camera).aspect = aspect;
		// Calls firstFloor 2 seconds into move=2. After Play on a first run, the test sees balao1
		// after 2.1 seconds.
		Add<Animator>(camera).On("move=2", 2, "firstFloor");
		// The gift is built inactive and handed to the pool as its template. Clones show up as
		// "gift(Clone)".
		var gift = Make("gift", null, false);
		var g = Add<Gift>(gift);
		Add<SpriteRenderer>(gift);
		Add<Rigidbody>(gift);
		Add<AudioSource>(gift);
		// textPoint is a child of the gift, so every clone carries its own label.
		g.textPoint = Add<TextMesh>(Make("textPoint", gift));
		var giftPool = Add<ObjectPoolScript>(Make("giftPool"));
		giftPool.pooledObject = gift;

		var sm = Add<SoundManager>(Make("SoundManager"));
		Add<AudioSource>(sm.gameObject);
		sm._backgroundNoise = Add<AudioSource>(Make("backgroundNoise"));
		var fm = Add<FactoryManager>(Make("FactoryManager"));
		fm._giftPool = giftPool;
		fm._soundManager = sm;
		fm.janela = Make("janela");
		// janela is the only object switched off when play starts. The test checks it is inactive
		// after Play.
		fm.turnOff = new[] { fm.janela };
		var bs = Add<ButtonSound>(Make("ButtonSound", fm.janela));
		Add<Image>(bs.gameObject);
		Add<Button>(bs.gameObject);
		bs._settings = sm;
		// The sound button and the manager each hold the other.
		sm._bSound = bs;
		Add<MoreGames>(Make("MoreGames", fm.janela));
		Add<InputManager>(Make("InputManager"));

		// hud starts hidden and is switched on through turnOn.
		var hud = Make("hud", null, false);
		fm.turnOn = new[] { hud };
		fm.painelTimer = Make("painelTimer", hud);
		Add<Animator>(fm.painelTimer);
		fm.textTimer = Write("textTimer", fm.painelTimer);
		fm.textScore = Write("textScore", hud);
		fm.t_bestScoreInGame = Write("t_bestScoreInGame", hud);
		var punchButton = Make("ButtonAtivar", hud);
		Add<ButtonAtivar>(punchButton);
		Add<Button>(punchButton);
		Add<Image>(punchButton);
		var pause = Add<Pause>(Make("Pause", hud));
		pause._sm = sm;
		pause.objectsToHide = new[] { punchButton };
		pause.objectsToShow = new[] { Make("pauseMenu", null, false) };
		fm.backLayer = Make("backLayer", null, false);
		fm.tutorial = Make("tutorial", null, false);

		fm.showScoreUI = Make("showScoreUI", null, false);
		fm.pontosUI = Write("pontosUI", fm.showScoreUI);
		Write("t_muitoBem", fm.showScoreUI);
		fm.t_bestScore = Write("t_bestScore", fm.showScoreUI);
		fm.b_playAgain = Make("b_playAgain", fm.showScoreUI, false);
		fm.emailUI = Make("emailUI", null, false);
		fm._inputField = Make("_inputField", fm.emailUI);
		Add<InputField>(fm._inputField);
		fm._nameField = Make("_nameField", fm.emailUI);
		Add<InputField>(fm._nameField);
		fm._enviar = Add<Button>(Make("_enviar", fm.emailUI));
		fm._enviar.interactable = false;
		Add<Image>(fm._enviar.gameObject);
		fm.b_cancel = Make("b_cancel", fm.emailUI);
		fm.t_email = Write("t_email", fm.emailUI);
		fm.b_playAgain2 = Make("b_playAgain2", fm.emailUI, false);

		var gc = Add<GameCamera>(camera);
		fm._gameCamera = gc;
		gc.balao1 = Make("balao1", null, false);
		gc.balao2 = Make("balao2", null, false);
		gc.balao3 = Make("balao3", null, false);
		gc.buttonDialogue = Make("buttonDialogue", null, false);
		gc.diag1 = Sound("diag1", sm);
		fm.soundBad = Sound("soundBad", sm);
		// soundBomb is kept in no field, so only its name reaches it.
		Sound("soundBomb", sm);

		var producer = Make("GiftProducer");
		var gp = Add<GiftProducer>(producer);
		Add<Animator>(producer);
		Add<AudioSource>(producer);
		gp.boca = Make("boca", producer);
		gp.boca.transform.position = new Vector3(-11.25f, 5.5f, 3);
		gp._mouth = Add<SpriteRenderer>(gp.boca);
		gp.SmokePool = Add<ObjectPoolScript>(Make("smokePool"));
		// The smoke template stays inactive, like the gift, and is only cloned.
		gp.SmokePool.pooledObject = Make("smoke", null, false);
		Add<SpriteRenderer>(gp.SmokePool.pooledObject);
		fm._giftProucer = producer;
		Add<Animator>(Make("TuboCuspidor"));

		// Box centres a collider of the given width and height at (x, y, 3). The reach box at x 3,
		// width 2, spans 2 to 4. esteiraOut and trash both span 8 to 10.
		Box("esteira", -2, 2.4f, 20, 3.2f);
		var reach = Box("reach", 3, 2.4f, 2, 3.2f);
		Box("esteiraOut", 9, 2.4f, 2, 3.2f);
		Box("trash", 9, 2.4f, 2, 3.2f);
		// speedDown and basket share one box, about (1.5..4.5, -3..-1). The tests Put gifts at (3,
		// -2) to land in it.
		fm.triggerSpeed = Box("speedDown", 3, -2, 3, 2);
		fm.basket = Box("basket", 3, -2, 3, 2);
		Add<AudioSource>(fm.basket);

		var puncher = Make("PunchMachine");
		fm._puncher = Add<PunchMachine>(puncher);
		fm._puncher.soundManager = sm;
		Add<AudioSource>(puncher);
		var punch = Add<Animator>(puncher);
		// push fires 0.1 seconds into goPunch=1 and resetPunch at 0.4 seconds. A Punch with 0.2
		// seconds of waiting therefore lands the blow but does not rearm the machine.
		punch.On("goPunch=1", 0.1f, "push");
		punch.On("goPunch=1", 0.4f, "resetPunch");
		var fist = Add<Fist>(puncher);
		// Fist tests positions against this collider, not against the reach object's transform.
		fist.reach = reach.GetComponent<Collider>();
		fist.basket = fm.basket;

		fm._colector = Add<Coletor>(Make("Coletor"));
		fm._colector._light = Add<SpriteRenderer>(Make("_light", fm._colector.gameObject));
		fm._colector._mouth = Add<SpriteRenderer>(Make("_mouth", fm._colector.gameObject));
		fm._colector._eyes = Add<SpriteRenderer>(Make("_eyes", fm._colector.gameObject));

		fm.coelhoBonus = Make("coelhoBonus");
		// y 1.18 is the belt height the tests also use for gifts in reach.
		fm.coelhoBonus.transform.position = new Vector3(-11, 1.18f, 3);
		var bonus = Add<coelhoBonus>(fm.coelhoBonus);
		Add<Rigidbody>(fm.coelhoBonus);
		Add<AudioSource>(fm.coelhoBonus);
		bonus.soundCoelho = Sound("soundCoelho", sm);
		bonus.painelTimer = fm.painelTimer;
		fm.explosionEffect = Make("explosion", null, false);
		Add<explosionAnimationScript>(fm.explosionEffect);
		// resetAnim at 1 second. The bomb test finds the explosion inactive one second after the
		// blast.
		Add<Animator>(fm.explosionEffect).On("ex=1", 1, "resetAnim");

		foreach (var name in new[] { "EsteiraEngine", "EsteiraEngine2" })
		{
			var belt = Make(name);
			// Each belt gets its own new Material, so their texture offsets scroll independently.
			Add<Renderer>(belt).sharedMaterial = new Material();
			Add<OffsetScroller>(belt).scrollSpeed = 0.5f;
		}
		// Each roller gets an Animator. The tests read their speed lines, such as "rolo1 speed 0".
		fm.rolos = new[] { Make("rolo1"), Make("rolo2"), Make("rolo3") };
		foreach (var rolo in fm.rolos)
			Add<Animator>(rolo);

		var coelho = Add<Coelho>(Make("Coelho"));
		coelho.eyes = Add<SpriteRenderer>(Make("eyes", coelho.gameObject));
		var light = Make("SimpleLight");
		Add<SpriteRenderer>(light);
		Add<SimpleLight>(light);
		var hudLight = Make("SimpleLightHuD");
		Add<Image>(hudLight);
		Add<SimpleLightHuD>(hudLight);
		var square = Make("SquareLight");
		Add<SpriteRenderer>(square);
		var sq = Add<squareLight>(square);
		sq.color1 = new Color(1, 0, 0, 1);
		sq.color2 = new Color(0, 1, 0, 1);
		sq.color3 = new Color(0, 0, 1, 1);
		sq.color4 = new Color(1, 1, 0, 1);
		Add<cloud>(Make("cloud"));
		var layered = Make("SortingLayer");
		Add<SpriteRenderer>(layered);
		Add<SortingLayer>(layered);
	}

	/// <summary>
	/// With no parent the object is a scene root. An inactive parent also hides its children
	/// through activeInHierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null)
			g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	// A component as the editor adds it, its sprites blank placeholders named after their fields.
	static T Add<T>(GameObject g) where T : Component, new()
	{
		// Every public field of exact type Sprite gets a new Sprite carrying the field's name.
		// That is why output shows names like "soundOff" or "happyMouth". Arrays or other types
		// are left unset.
		var c = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Sprite))
				f.SetValue(c, new Sprite(f.Name));
		return c;
	}

	static Text Write(string name, GameObject parent) => Add<Text>(Make(name, parent));

	/// <summary>
	/// Each sound is its own root object with an AudioSource, linked back to the manager.
	/// </summary>
	static SoundRecipient Sound(string name, SoundManager sm)
	{
		var s = Add<SoundRecipient>(Make(name));
		Add<AudioSource>(s.gameObject);
		s.sm = sm;
		return s;
	}

	static GameObject Box(string name, float x, float y, float width, float height)
	{
		var g = Make(name);
		// The tag equals the name, so scripts can tell the trigger boxes apart by tag.
		g.tag = name;
		g.transform.position = new Vector3(x, y, 3);
		// Depth is fixed at 1 around z 3, where all the play objects stand.
		Add<Collider>(g).size = new Vector3(width, height, 1);
		return g;
	}
}

// The punch clip's blow, as Unity's animation and physics give it: what stands in its reach goes into the basket.
public class Fist : MonoBehaviour
{
	/// <summary>
	/// Only the collider's bounds are used, through Contains.
	/// </summary>
	public Collider reach;
	public GameObject basket;

	/// <summary>
	/// Called by the goPunch=1 clip event. It sends each active body inside reach to the basket's
	/// position, (3, -2, 3), which lies inside the basket box.
	/// </summary>
	void push()
	{
		// Iterating a copy keeps the loop valid if the object list changes while bodies move.
		foreach (var g in Engine.objects.ToArray())
			if (g.activeInHierarchy && g.GetComponent<Rigidbody>() is Rigidbody body && reach.Contains(g.transform.position))
				body.MovePosition(basket.transform.position);
	}
}
