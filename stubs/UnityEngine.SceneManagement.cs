/*
 * Stand-in for Unity's scene management: loading a scene here builds nothing itself; it tells the
 * sceneLoaded listeners, as Unity does once a scene's objects are awake.
 */
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(int sceneBuildIndex)
        {
            sceneLoaded?.Invoke(new Scene { buildIndex = sceneBuildIndex }, LoadSceneMode.Single);
        }
    }
}
