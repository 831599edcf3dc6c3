// Stand-in for the Unity engine's UI components that src/ calls (UnityEngine.UI): a text and a fill bar.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
