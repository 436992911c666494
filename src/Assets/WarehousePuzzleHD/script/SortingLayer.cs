/*
 * Puts this renderer on the MiddleFront sorting layer, at order 11, on start.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {

	void Start () {
        GetComponent<Renderer>().sortingLayerName = "MiddleFront";
        GetComponent<Renderer>().sortingOrder = (11);

    }
	
	void Update () {
		
	}
}
