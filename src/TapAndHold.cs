/*
 * Turns a press held on this UI element for requiredHoldTime seconds into one long-click action.
 * Pressing stores number in IntSelect and starts a timer that Update advances while the pointer
 * stays down. Releasing early discards the elapsed time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class TapAndHold : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Homebase homebase;
    private bool pointerDown;
    private float pointerDownTimer;

    [SerializeField]
    private float requiredHoldTime = 1.0f;

    public int number = 0;

    public UnityEvent onLongClick;

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
        // This is set on every press, including short taps that never reach the hold time.
        IntSelect.resourceSelectLongHoldInt = number;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Reset();
    }

    private void Update()
    {
        if (pointerDown)
        {
            pointerDownTimer += Time.deltaTime;
            if (pointerDownTimer >= requiredHoldTime)
            {
                homebase.ResourceAutoSellChange();
                if (onLongClick != null)
                    onLongClick.Invoke();
                // Resetting after firing means one held press triggers the action only once.
                Reset();
            }
        }
    }

    private void Reset()
    {
        pointerDown = false;
        pointerDownTimer = 0.0f;
    }
}
