// Stand-in for SimpleTouchController, the on-screen touch pad of an outside UI package: a small
// working replacement written from its caller (InfoTouches), not the package's code. It sits on an
// object with a RectTransform in screen pixels.
using UnityEngine;

public class SimpleTouchController : MonoBehaviour
{
    bool touched;

    /// <summary>
    /// While the pointer is held after a press inside the control: the pointer's offset from the
    /// control's centre over half its size, at most 1 long. Zero once released.
    /// </summary>
    public Vector2 GetTouchPosition
    {
        get
        {
            if (!touched) return Vector2.zero;
            RectTransform rect = (RectTransform)transform;
            Vector2 half = rect.sizeDelta / 2;
            Vector2 offset = (Vector2)Input.mousePosition - Centre(rect);
            Vector2 touch = new Vector2(offset.x / half.x, offset.y / half.y);
            return touch.magnitude > 1 ? touch.normalized : touch;
        }
    }

    static Vector2 Centre(RectTransform rect) =>
        (Vector2)rect.position + new Vector2((0.5f - rect.pivot.x) * rect.sizeDelta.x, (0.5f - rect.pivot.y) * rect.sizeDelta.y);

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RectTransform rect = (RectTransform)transform;
            Vector2 offset = (Vector2)Input.mousePosition - Centre(rect);
            touched = System.Math.Abs(offset.x) <= rect.sizeDelta.x / 2 && System.Math.Abs(offset.y) <= rect.sizeDelta.y / 2;
        }
        if (Input.GetMouseButtonUp(0))
        {
            touched = false;
        }
    }
}
