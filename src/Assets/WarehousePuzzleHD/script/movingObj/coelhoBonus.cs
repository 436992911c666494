/*
 * Moves a bonus object at the factory's speed once production is on, after a random 15 to 25
 * second wait that alive starts. Hitting the basket adds time, plays a sound, returns it to its
 * starting spot and schedules the next run; other tagged triggers stop or hide it.
 */
using UnityEngine;

public class coelhoBonus : MonoBehaviour {


    private Rigidbody rb;
    private FactoryManager _fm;
    bool moving;
    public SoundRecipient soundCoelho;
    public GameObject painelTimer;
    Vector3 startPos;
  	void Start () {
        rb = GetComponent<Rigidbody>();
        _fm = GameObject.Find("FactoryManager").GetComponent<FactoryManager>();
        startPos = this.transform.position;
    }
   
    

    public void alive()
    {
        // The delay is drawn anew on each call, and startMoving does nothing if production is off
        // by then.
        Invoke("startMoving", Random.Range(15f, 25f));
    }

    public void startMoving()
    {
        if (_fm.inProduction)
        {
        moving = true;
    }
    }
    public void stopMoving()
    {
        moving = false;
    }

    void FixedUpdate() {

        if (moving)
        {
            // Moves only along x, by the factory speed per second.
            rb.MovePosition(transform.position + new Vector3(_fm.speed, 0, 0) * Time.deltaTime);
        }
      
    }

    void hitSound()
    {
        if (_fm._soundManager.soundOn && _fm.inProduction)
        {
            GetComponent<AudioSource>().PlayDelayed(.2f);
        }
    }
   
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "esteiraOut")
        {
            stopMoving();
        }
        else if(col.gameObject.tag == "basket")
        {
             _fm.addTime();
            moving = false;         
            soundCoelho.playSound();
            transform.position = this.startPos;
            alive();

            this.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else if(col.gameObject.tag == "trash")
        {
            gameObject.SetActive(false);
        }
        else if(col.gameObject.tag == "speedDown")
        {
            moving = false;
        }
    }
}
