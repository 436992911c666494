/*
 * Controls the gift-producing machine. After 5 seconds it shows a random mouth sprite every 2
 * seconds. generateSmoke places a pooled smoke object 1 unit below boca, and PrepareForProduction
 * sets the Animator's moveDown parameter after 3 seconds.
 */
using UnityEngine;

public class GiftProducer : MonoBehaviour {

	GameObject _pe;
	public ObjectPoolScript SmokePool;

	public GameObject boca;


	public Sprite mouthHappy,mouthAngry,mouthOpen,mouthRegular;

	public SpriteRenderer _mouth;
	// Use this for initialization
	void Start () {

		this.InvokeRepeating("randomMouthAnimation",5,2);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void generateSmoke()
	{
		
		// _pe holds only the most recent smoke object.
		_pe = SmokePool.GetPooledObject();
		_pe.transform.position = boca.transform.position + new Vector3(0,-1,0);

		_pe.SetActive(true);
	}

	void randomMouthAnimation()
	{
		// The integer Range excludes 4, so each of the four mouths is equally likely.
		int ran = Random.Range(0,4);

		switch(ran)
		{
			case 0:
				_mouth.sprite = mouthAngry;
			break;
			case 1:
				_mouth.sprite = mouthHappy;
			break;
			case 2:
				_mouth.sprite = mouthOpen;
			break;
			case 3:
				_mouth.sprite = mouthRegular;
			break;

		}
	}

	public void PrepareForProduction()
	{
		Invoke("MoveDown",3);
	}

	void MoveDown()
	{
		this.GetComponent<Animator>().SetInteger("moveDown",1);
	}
}
