/*
 * Fires OnLongClick once per frame for as long as a pointer stays pressed on this UI element. It
 * starts from the first frame after the press, with no minimum hold time.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LongClickScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool pointer_down;
    public UnityEvent OnLongClick;

    public void OnPointerDown(PointerEventData eventData)
    {
        pointer_down = true;
    }

    void Update()
    {
        // pointer_down is set by OnPointerDown and cleared by OnPointerUp.
        if (pointer_down)
        {
            if (OnLongClick != null)
            {
                OnLongClick.Invoke();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pointer_down = false;
    }
}
