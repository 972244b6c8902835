// Stand-in for 2D Toolkit's tk2dButton: only the events the scripts use. A touch arrives as
// OnMouseDown and OnMouseUp, which the host delivers with SendMessage.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public delegate void ButtonHandlerDelegate(tk2dButton source);

    public event ButtonHandlerDelegate ButtonDownEvent;
    public event ButtonHandlerDelegate ButtonUpEvent;
    public event ButtonHandlerDelegate ButtonPressedEvent;

    void OnMouseDown()
    {
        if (ButtonDownEvent != null)
        {
            ButtonDownEvent(this);
        }
    }

    /// <summary>
    /// A touch that ends on the button is a press.
    /// </summary>
    void OnMouseUp()
    {
        if (ButtonUpEvent != null)
        {
            ButtonUpEvent(this);
        }
        if (ButtonPressedEvent != null)
        {
            ButtonPressedEvent(this);
        }
    }
}
