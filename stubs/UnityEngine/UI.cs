/*
 * Stand-in for the game engine (not the engine itself): the UI components that the scripts read
 * and write, and the engine namespaces that they name without using.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.Advertisements
{
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.EventSystems
{
}
