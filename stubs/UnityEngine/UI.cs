// Stand-in for the Unity engine's UI (not the engine itself): the bar and label that the game sets.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        [SerializeField]
        float fill = 1;

        /// <summary>
        /// Held to 0..1 whatever is set, as the engine holds it.
        /// </summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
