using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Show touch positions to prove that the controllers works OK.
/// </summary>
public class InfoTouches : MonoBehaviour
{
    public Text leftText;
    public Text rightText;

    public SimpleTouchController leftController;
    public SimpleTouchController rightController;

    /// <summary>
    /// Rewrites both labels every frame. Both controllers and both Text fields must be assigned, or
    /// this throws every frame.
    /// </summary>
    void Update()
    {
        leftText.text = "Left Touch:\nx: " + leftController.GetTouchPosition.x + "\ny: " + leftController.GetTouchPosition.y;
        rightText.text = "Right Touch:\nx: " + rightController.GetTouchPosition.x + "\ny: " + rightController.GetTouchPosition.y; ;
    }
}
