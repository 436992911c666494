using UnityEngine;

public class cloud : MonoBehaviour {

	public Vector3 speed = new Vector3(-1,0,0);
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		this.transform.Translate (speed * Time.deltaTime);
		
		// When the local x passes -25, the cloud jumps 65 world units to the right. Unscaled,
		// -25.1 becomes 39.9.
		if (this.transform.localPosition.x < -25) {
			
			this.transform.position += new Vector3 (65, 0, 0);
			
		}
	
	}
}
