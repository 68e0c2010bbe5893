// Stand-in for UnityEngine.UI's Text and Slider: a plain replacement with the members that the game's
// scripts call, not Unity. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    /// <summary>The value is kept between minValue (0) and maxValue, as Unity's slider keeps it.</summary>
    public class Slider : MonoBehaviour
    {
        float min;
        float max = 1;
        float current;

        public float maxValue
        {
            get => max;
            set { max = value; current = Mathf.Clamp(current, min, max); }
        }

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, min, max);
        }
    }
}
