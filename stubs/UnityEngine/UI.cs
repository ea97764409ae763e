// Stand-in for the Unity engine: UI components, TextMesh Pro text and scene loading.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.black;
    }

    public class Button : Behaviour
    {
        /// <summary>
        /// Unity's onClick is a ButtonClickedEvent taking listeners, not a plain delegate.
        /// </summary>
        public System.Action onClick;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}
