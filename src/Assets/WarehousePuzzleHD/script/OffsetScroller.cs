/*
 * Scrolls the shared material's main texture sideways while moving is true, and restores the
 * offset saved at start when the component is disabled.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour {
    public float scrollSpeed;
    Vector2 savedOffset;

    public bool moving;

    void Start()
    {
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
    }

    void Update()
    {
        if (moving)
        {
            // Speed 0.25 at 6 seconds gives 1.5, which wraps to an x offset of 0.5.
            float x = Mathf.Repeat(Time.time * scrollSpeed, 1);
            Vector2 offset = new Vector2(x, savedOffset.y);
            GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
        }
	}

    void OnDisable()
    {
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }

    public void changeSpeed(float val)
    {
        // Adds val to the speed's magnitude and keeps its sign, so -2 with val 1 becomes -3.
        if (scrollSpeed < 0)
        {
            scrollSpeed -= val;
        }
        else
        {
            scrollSpeed += val;
        }
    }

}
