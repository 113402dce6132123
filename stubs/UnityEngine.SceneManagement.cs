// Stand-in for the Unity engine's scene loading, not the engine itself: a scene is built by the code that
// the host registered under its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }
        // Every object not kept by DontDestroyOnLoad is destroyed, the named scene is built, then Awake and Start.
        public static void LoadScene(string name)
        {
            foreach (GameObject o in GameObject.all.Where(o => !o.kept).ToList())
                Object.Destroy(o);
            GameObject.all.RemoveAll(o => o.gone);
            active.name = name;
            scenes[name]();
            Engine.Wake();
        }
    }
}
