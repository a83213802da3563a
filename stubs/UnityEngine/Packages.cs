// Stand-in for the Unity engine and its packages (UI, TextMesh Pro, Video, Timeline, scene
// management), not the engine.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Component
    {
        public string text;
        public Color color = Color.white;
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused, Playing
    }

    public class PlayableDirector : Component
    {
        public PlayState state { get; private set; }

        public event System.Action<PlayableDirector> played;

        public void Play()
        {
            state = PlayState.Playing;
            played?.Invoke(this);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The load is carried out at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
