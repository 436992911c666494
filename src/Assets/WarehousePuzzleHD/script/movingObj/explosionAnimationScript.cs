/*
 * Sets the ex animator parameter to 0 and deactivates the object when resetAnim is called.
 */
using UnityEngine;

public class explosionAnimationScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

    public void resetAnim()
    {
        GetComponent<Animator>().SetInteger("ex", 0);
        gameObject.SetActive(false);
    }

}
