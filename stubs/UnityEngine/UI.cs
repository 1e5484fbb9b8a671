// Stand-in for the Unity engine's UI (not the engine itself): the bar and label that the game sets.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
