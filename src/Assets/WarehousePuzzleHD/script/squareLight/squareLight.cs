/*
 * Recolors this sprite with one of four colors at random intervals, first after 2 to 4 seconds and
 * then every 0.5 to 3 seconds.
 */
using UnityEngine;

public class squareLight : MonoBehaviour {
  
    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;

	void Start () {
        Invoke("changeColor", Random.Range(2f, 4f));
    }

    void changeColor()
    {
        // The int form of Random.Range excludes its upper bound, so select is 0 to 3, one per
        // color.
        int select = Random.Range(0, 4);
      
        switch (select)
        {
            case (0):
                GetComponent<SpriteRenderer>().color = color1;
                break;
            case (1):
                GetComponent<SpriteRenderer>().color = color2;
                break;
            case (2):
                GetComponent<SpriteRenderer>().color = color3;
                break;
            case (3):
                GetComponent<SpriteRenderer>().color = color4;
                break;
        }

        Invoke("changeColor", Random.Range(.5f, 3f));
    }
}
