// Stand-in for the Unity engine's UI: the values the scripts in src/ set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : Component
    {
        public float maxValue = 1;
        public float value;
    }
}
