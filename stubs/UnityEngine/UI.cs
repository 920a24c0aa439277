/*
 * Plain stand-in for the Unity engine: the UI image and scrollbar, both held to 0..1.
 */
namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1f;
        public Color color = new Color (1, 1, 1);
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
    }

    public class Scrollbar : Component
    {
        float current;
        public float value { get { return current; } set { current = Mathf.Clamp01 (value); } }
    }
}
