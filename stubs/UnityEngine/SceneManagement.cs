// Stand-in for Unity's UnityEngine.SceneManagement: a scene load is carried out by Engine at the
// end of the frame.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; }

        internal Scene(string name)
        {
            this.name = name;
        }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Engine.activeScene);
        }

        /// <summary>
        /// Each handler runs on its own, so that one that throws does not keep the others out.
        /// </summary>
        internal static void RaiseSceneLoaded(Scene scene)
        {
            foreach (Delegate handler in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
            {
                Engine.Run(() => ((UnityAction<Scene, LoadSceneMode>)handler)(scene, LoadSceneMode.Single));
            }
        }

        internal static void ClearHandlers()
        {
            sceneLoaded = null;
        }
    }
}
