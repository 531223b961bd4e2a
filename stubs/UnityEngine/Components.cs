// Stand-in for Unity's audio, video, physics and scene services: values are stored, nothing is
// heard, played or simulated. SceneManager loads at the end of the frame and raises sceneLoaded,
// where a host builds the scene.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public Vector2 velocity { get; set; }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public string url { get; set; }

        public void Play()
        {
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// Placeholder for the namespace that HttpWork.cs names; the scripts call WWW instead.
    /// </summary>
    public class UnityWebRequest
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The build list: a scene takes the next index the first time it is loaded by name.
        /// </summary>
        static readonly List<string> build = new List<string>();
        internal static Scene? pending;
        internal static Scene active = new Scene { name = "", buildIndex = -1 };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Raise(Scene scene)
        {
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            if (!build.Contains(sceneName))
            {
                build.Add(sceneName);
            }
            pending = new Scene { name = sceneName, buildIndex = build.IndexOf(sceneName) };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(build[sceneBuildIndex]);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
