/*
 * Forwards a tk2d button's pressed, down and up events to a customControl, tagging each with this
 * component's id string so the controller's switch statements can tell buttons apart. Start hooks
 * the handlers, so a tk2dButton must be on the same object.
 */
using UnityEngine;

public class customButton : MonoBehaviour
{
    public customControl signalTo;
    public string id;

	// Use this for initialization
	void Start ()
    {
        tk2dButton but = GetComponent<tk2dButton>();
        but.ButtonPressedEvent += registerPressEvent;
        but.ButtonDownEvent += registerDownEvent;
        but.ButtonUpEvent += registerUpEvent;
        
    }
    void registerDownEvent(tk2dButton but)
    {
        signalTo.triggerDownEvent(id);
    }

    void registerUpEvent(tk2dButton but)
    {
        signalTo.triggerUpEvent(id);
    }

    void registerPressEvent(tk2dButton but)
    {
        signalTo.triggerPressEvent(id);
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
