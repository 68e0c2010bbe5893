/*
 * Each time the primary mouse button is pressed, the cursor position is converted to canvas
 * coordinates and the joystic transform is moved there.
 */
using UnityEngine;

public class JoysticCtrl : MonoBehaviour
{
    public Transform joystic;

    private RectTransform target;
    private Vector2 pos;

    void Start()
    {
        target = GetComponent<RectTransform>();
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            pos = WorldToCanvasPosition(target, Camera.main, Input.mousePosition);
            Debug.Log("pos : "+pos);
            joystic.transform.position = pos;
        }
        
        if(Input.GetMouseButtonUp(0))
        {

        }
    }
    /// <summary>
    /// Maps the 0 to 1 viewport point onto the canvas size, makes the pivot the origin, and divides
    /// by 100. For example, an 800x600 canvas with pivot 0.5 and viewport point (0.75, 0.5) gives
    /// (600, 300) minus (400, 300) = (200, 0), which becomes (2, 0).
    /// </summary>
    private Vector2 WorldToCanvasPosition(RectTransform canvas, Camera camera, Vector3 position)
    {
        //Screen point to viewport point
        Vector2 temp = camera.ScreenToViewportPoint(position);
        Debug.Log("temp : "+temp);
        //Subtract the origin
        temp.x *= canvas.sizeDelta.x;
        temp.y *= canvas.sizeDelta.y;
        temp.x -= canvas.sizeDelta.x * canvas.pivot.x;
        temp.y -= canvas.sizeDelta.y * canvas.pivot.y;

        return temp / 100f;
    }
}
