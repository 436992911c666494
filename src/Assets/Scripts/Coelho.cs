using UnityEngine;

public class Coelho : MonoBehaviour {

	public SpriteRenderer eyes;
	public Sprite closedEyes,openedEyes;

	// Use this for initialization
	void Start () {

		openEyes();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// closeEyes and openEyes schedule each other, so the blink loops for as long as the object
	/// lives.
	/// </summary>
	void closeEyes()
	{
		eyes.sprite = closedEyes;

		this.Invoke("openEyes",.5f);

	
	}

	void openEyes()
	{
		eyes.sprite = openedEyes;

		this.Invoke("closeEyes",Random.Range(2f,4f));
			

	}


}
