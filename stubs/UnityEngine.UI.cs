// Stand-in for the Unity engine's UI text, not the engine itself: it holds the text that the host shows.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
