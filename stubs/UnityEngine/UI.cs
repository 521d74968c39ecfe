// Stands in for the Unity engine's UnityEngine.UI, written from what the game's scripts call. This is not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
    }
}
