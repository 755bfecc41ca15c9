// Stand-in for the Unity engine's UI (UnityEngine.UI): an image's sprite and a text's string, drawn by nothing.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }
}
