/*
 * Reports whether the mouse is currently held down on this object's collider.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    public bool click;

    void OnMouseDown()
    {
        click = true;
    }

    void OnMouseUp()
    {
        click = false;
    }
}
