// Stand-in for Unity written for this project: UnityEngine.UI, UnityEngine.Pool, UnityEngine.SceneManagement and
// UnityEngine.Audio, plus empty namespaces for the using directives that the scripts never use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.Pool
{
    public class ObjectPool<T> where T : class
    {
        readonly Func<T> createFunc;
        readonly Action<T> actionOnGet, actionOnRelease, actionOnDestroy;
        readonly bool collectionCheck;
        readonly int maxSize;
        readonly Stack<T> inactive = new Stack<T>();

        public ObjectPool(Func<T> createFunc, Action<T> actionOnGet = null, Action<T> actionOnRelease = null,
            Action<T> actionOnDestroy = null, bool collectionCheck = true, int defaultCapacity = 10, int maxSize = 10000)
        {
            this.createFunc = createFunc; this.actionOnGet = actionOnGet; this.actionOnRelease = actionOnRelease;
            this.actionOnDestroy = actionOnDestroy; this.collectionCheck = collectionCheck; this.maxSize = maxSize;
        }

        public int CountAll { get; private set; }
        public int CountInactive => inactive.Count;
        public int CountActive => CountAll - CountInactive;

        public T Get()
        {
            T item;
            if (inactive.Count == 0) { item = createFunc(); CountAll++; }
            else item = inactive.Pop();
            actionOnGet?.Invoke(item);
            return item;
        }

        public void Release(T element)
        {
            if (collectionCheck && inactive.Contains(element))
                throw new InvalidOperationException("Trying to release an object that has already been released to the pool.");
            actionOnRelease?.Invoke(element);
            if (inactive.Count < maxSize) inactive.Push(element);
            else { CountAll--; actionOnDestroy?.Invoke(element); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> names = new List<string>();
        static Scene active;
        static string pending;
        /// <summary>主机建场景内容: 场景换好之后调用</summary>
        public static event Action<Scene> sceneLoaded;

        internal static void ResetScenes() { names.Clear(); active = default; pending = null; sceneLoaded = null; }
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Build indexes here follow the order names were first set or loaded, not the Build
        /// Settings order Unity uses.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => LoadScene(names[sceneBuildIndex]);
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            // Every root object is destroyed, with no exception for objects Unity would keep
            // through DontDestroyOnLoad.
            foreach (GameObject go in EngineLoop.SceneObjects()) if (go.transform.parent == null) Object.Destroy(go);
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            if (!names.Contains(pending)) names.Add(pending);
            active = new Scene { name = pending, buildIndex = names.IndexOf(pending) };
            pending = null;
            sceneLoaded?.Invoke(active);
        }

        /// <summary>主机用: 第一个场景的名字</summary>
        public static void SetFirstScene(string sceneName)
        {
            if (!names.Contains(sceneName)) names.Add(sceneName);
            active = new Scene { name = sceneName, buildIndex = names.IndexOf(sceneName) };
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
    }
}

namespace UnityEngine
{
    public class GraphicsBuffer { }
}
namespace UnityEngine.U2D { public static class NamespaceInUse { } }
namespace UnityEngine.UIElements { public static class NamespaceInUse { } }
namespace UnityEngine.Scripting { public static class NamespaceInUse { } }
namespace TMPro { public static class NamespaceInUse { } }
namespace Unity.Mathematics { public static class NamespaceInUse { } }
namespace Unity.VisualScripting { public static class NamespaceInUse { } }
