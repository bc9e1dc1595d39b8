// The rest of the Unity stand-in (see UnityEngine.cs): the UI, scene and TextMeshPro namespaces.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;

        public static Scene GetActiveScene() => new() { buildIndex = active };

        // No scene is written, so the loaded one starts empty.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.Clear();
            active = sceneBuildIndex;
            Debug.Log($"loads scene {sceneBuildIndex}");
        }
    }
}

namespace TMPro
{
}
