using UnityEngine;

/// <summary>
/// Forwards a UI button press to the punch, the same path the Space and D keys use.
/// </summary>
public class ButtonAtivar : MonoBehaviour
{

    FactoryManager _factoryManager;
    // Use this for initialization
    void Start()
    {
        _factoryManager = GameObject.Find("FactoryManager").GetComponent<FactoryManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Click()
    {
        // Punches only while FactoryManager has the puncher active.
        _factoryManager.InputActivatePunch();
    }
}
