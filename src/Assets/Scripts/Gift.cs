/*
 * A pooled conveyor item. Each OnEnable rerolls it as good, with a sprite and point value, or bad,
 * worth -1 and possibly a bomb. Tagged triggers drive its life. The conveyor starts movement and
 * FixedUpdate pushes it along x at FactoryManager.speed. The basket reports points, and any bomb,
 * to FactoryManager before deactivating it back into the pool, and trash simply deactivates it. A
 * repeating check snaps z back to 3 until a trigger clears correctZ.
 */
using UnityEngine;

public class Gift : MonoBehaviour {

	public bool moving;
	Rigidbody rb;

	FactoryManager _fm;

	bool isGood;
	
	public Sprite ball,bear,superMan,livros,ovo,patins,perfume,ipad,flores,bomb;
	public Sprite gift1,gift2,gift3,gift4;
	public Sprite bad1,bad2,bad3,bad4,bad5;

	/// <summary>
	/// Wrapped gifts are worth 5–9, plain toys 3 and bad items -1.
	/// </summary>
	public int pointValue;
	public TextMesh textPoint;

	bool isBomb;
	public bool correctZ;
	// Use this for initialization
	void Start () {

		rb = this.GetComponent<Rigidbody>();
		_fm = GameObject.Find("FactoryManager").GetComponent<FactoryManager>();

		// Runs once per second, starting 1 second after Start.
		InvokeRepeating("correctZPos",1,1);
	}

	void correctZPos()
	{
		if(correctZ)
		{
			Vector3 check = this.transform.position;

			if(check.z!=3)
			{
				this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,3);
			}
		}
	}



	void OnEnable()
	{
		// Resets everything a previous use may have changed, including the 90-degree rotation
		// given to the egg sprite.
		isBomb = false;
		moving = false;

		correctZ = true;
	
		this.transform.rotation = Quaternion.identity;


		// About 70% of gifts are good. For example, a roll of 0.25 makes a bad item.
		if(Random.Range(0f,1f)>0.3f)
		{
			isGood = true;
			getRandomGoodSprite();
		}
		else
		{
			isGood = false;

			getRandomBadItem();

		}
	}

	void getRandomBadItem()
	{
		// Every case below replaces this sprite. Range(0,6) yields 0–5, so one bad item in six is
		// a bomb, about 5% of all gifts.
		this.GetComponent<SpriteRenderer>().sprite = ball;
		pointValue = -1;
		textPoint.text = string.Empty;

		switch(Random.Range(0,6))
		{
			case 0:
			this.GetComponent<SpriteRenderer>().sprite = bad1;
			break;

			case 1:
			this.GetComponent<SpriteRenderer>().sprite = bad2;
			break;

			case 2:
			this.GetComponent<SpriteRenderer>().sprite = bad3;
			break;

			case 3:
			this.GetComponent<SpriteRenderer>().sprite = bad4;
			break;
			
			case 4:
			this.GetComponent<SpriteRenderer>().sprite = bad5;
			break;

			case 5:
			this.GetComponent<SpriteRenderer>().sprite = bomb;
			isBomb = true;
			break;
		}
	}

	void getRandomGoodSprite()
	{
		// There are 13 equally likely outcomes. Cases 0–3 are wrapped gifts showing their 5–9
		// value, and cases 4–12 are toys worth 3 with no number shown.
		switch(Random.Range(0,13))
		{
			case 0:
			this.GetComponent<SpriteRenderer>().sprite = gift1;
			pointValue = Random.Range(5,10);
			textPoint.text = pointValue.ToString();
			break;

			case 1:
			this.GetComponent<SpriteRenderer>().sprite = gift2;
			pointValue = Random.Range(5,10);
			textPoint.text = pointValue.ToString();
			break;

			case 2:
			this.GetComponent<SpriteRenderer>().sprite = gift3;
			pointValue = Random.Range(5,10);
			textPoint.text = pointValue.ToString();
			break;

			case 3:
			this.GetComponent<SpriteRenderer>().sprite = gift4;
			pointValue = Random.Range(5,10);
			textPoint.text = pointValue.ToString();
			break;


			case 4:
			this.GetComponent<SpriteRenderer>().sprite = ball;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 5:
			this.GetComponent<SpriteRenderer>().sprite = bear;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 6:
			this.GetComponent<SpriteRenderer>().sprite = superMan;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 7:
			this.GetComponent<SpriteRenderer>().sprite = livros;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 8:
			this.GetComponent<SpriteRenderer>().sprite = ipad;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 9:
			this.GetComponent<SpriteRenderer>().sprite = flores;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 10:
			this.GetComponent<SpriteRenderer>().sprite = ovo;
			pointValue = 3;
			textPoint.text = string.Empty;
			this.transform.localEulerAngles = new Vector3(0,0,90);
			break;

			case 11:
			this.GetComponent<SpriteRenderer>().sprite = patins;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

			case 12:
			this.GetComponent<SpriteRenderer>().sprite = perfume;
			pointValue = 3;
			textPoint.text = string.Empty;
			break;

		}


	}

	void refreshPoint()
	{
		textPoint.text = pointValue.ToString();
	}

	void OnDisable()
	{
		// A reused gift waits for the conveyor trigger before moving again.
		moving = false;
		correctZ = false;
	}

	public void stopMoving()
	{
		moving = false;
	}

	public void keepMoving()
	{
		moving = true;
	}

	void FixedUpdate () {

		if(moving)
		{
			// In FixedUpdate, deltaTime is the fixed step, so at speed 4 with a 0.02 s step the
			// gift moves 0.08 units per step.
			rb.MovePosition(this.transform.position + new Vector3(_fm.speed,0,0) * Time.deltaTime);

		}
	}


	void hitSound()
	{
		// Plays only with sound on and production running, 0.2 seconds late.
		if(_fm._soundManager.soundOn && _fm.inProduction)
		{
			GetComponent<AudioSource>().PlayDelayed(.2f);
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "esteira")
		{
			moving = true;
			hitSound();
		}

		else if(col.gameObject.tag == "esteiraOut")
		{
			correctZ = false;
			this.stopMoving();
			
		}

		else if(col.gameObject.tag == "basket")
		{		
			correctZ = false;
			// Points are added before the bomb is handled, so the -1 and the angry face come first
			// and then the machines stop.
			_fm.addPoints(pointValue);

			if(isBomb)
				_fm.bombExploded();

			// Zeroing the velocities keeps a reused gift from carrying old momentum.
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;			

			this.gameObject.SetActive(false);
		}

		else if(col.gameObject.tag == "trash")
		{
			correctZ = false;
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;	
			this.gameObject.SetActive(false);
		}

		else if(col.gameObject.tag == "speedDown")
		{
			// Stops the conveyor push and leaves only a tiny downward velocity, one fixed step in
			// size, for physics to carry on from.
			moving = false;
			correctZ = false;

			rb.ResetInertiaTensor();

			rb.velocity = Vector3.down*Time.deltaTime;
		}

		else if(col.gameObject.tag == "freez")
		{
			correctZ = false;
		}
		
	}
}
