// Stand-in for Unity written for this project: the host's entry. It runs the frame loop that Unity would run
// (Start, FixedUpdate, Rigidbody2D motion, trigger messages, mouse messages, Update, Invoke, coroutines, Destroy)
// and gives the host what it needs to build a level: prefabs, the mouse, the seed, the logged exceptions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Exception> exceptions = new List<Exception>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static Collider2D hovered;
        static bool leftWasDown;
        internal static readonly bool[] buttons = new bool[3];
        internal static Vector3 mouse;
        static long invokeOrder;

        /// <summary>异常: 消息, Invoke 或协程抛出的, 已记录</summary>
        public static IReadOnlyList<Exception> Exceptions => exceptions;
        public static int FrameCount { get; private set; }

        /// <summary>清空场景, 时间与输入, 用种子重设 Random</summary>
        public static void Reset(int seed = 1)
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); exceptions.Clear(); touching.Clear();
            hovered = null; leftWasDown = false; Array.Clear(buttons, 0, 3); mouse = Vector3.zero;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; FrameCount = 0;
            Random.InitState(seed);
            Screen.SetResolution(1920, 1080, true);
            SceneManager.ResetScenes();
        }

        /// <summary>做一个预制体: 不参加循环, 不被查找, Instantiate 它得到场景对象</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>鼠标: 屏幕坐标与按键, 由主机设置</summary>
        public static void SetMouse(Vector3 screenPosition) => mouse = screenPosition;
        public static void SetMouseButton(int button, bool down) => buttons[button] = down;
        /// <summary>把鼠标移到世界坐标上, 按下左键一帧再松开</summary>
        public static void Click(Vector2 world)
        {
            mouse = Camera.main.WorldToScreenPoint(world);
            buttons[0] = true; Step(); buttons[0] = false; Step();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / 0.02f - 1e-4);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            DestroyPending(); // 主机在两帧之间 Destroy 的, 算在上一帧末
            FrameCount++;
            // Each step is one 0.02 s frame running FixedUpdate and Update once each; Unity runs
            // FixedUpdate on its own fixed step, possibly several times or not at all per frame,
            // and gives Update a variable deltaTime.
            float dt = 0.02f * Time.timeScale;
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (MonoBehaviour mb in Behaviours()) if (!mb.started) { mb.started = true; Send(mb, "Start"); }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Send(mb, "FixedUpdate");
                foreach (GameObject go in SceneObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    var rb = go.GetComponent<Rigidbody2D>();
                    if (rb == null) continue;
                    // Moves bodies by velocity and gravity only; unlike Unity, solid colliders
                    // never push each other or stop a body.
                    go.transform.position = go.transform.position + (Vector3)(rb.velocity * dt);
                    rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y - 9.81f * rb.gravityScale * dt);
                }
                Triggers();
            }
            Mouse();
            foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Send(mb, "Update");
            RunInvokes();
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && Time.time >= co.resumeAt - 1e-5f) Advance(co);
            coroutines.RemoveAll(c => c.done);
            DestroyPending();
            SceneManager.LoadPending();
        }

        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(o => !o.destroyed && !o.IsAsset).ToArray();

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && mb.awoken) list.Add(mb);
            return list;
        }

        /// <summary>对象第一次激活时: Awake 与 OnEnable, 子对象一并</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Wake(mb);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        /// <summary>按名字发送消息; 异常记录下来, 循环继续</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name, arg == null ? 0 : 1);
            if (m == null) return false;
            try { m.Invoke(mb, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void SendToObject(GameObject go, string name, object arg = null)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && go.activeInHierarchy) Send(mb, name, arg);
        }

        internal sealed class InvokeCall
        {
            public MonoBehaviour target; public string method; public float due, repeat; public long order;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) =>
            invokes.Add(new InvokeCall { target = mb, method = method, due = Time.time + time, repeat = repeat, order = ++invokeOrder });

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ThenBy(i => i.order).ToArray())
            {
                if (!invokes.Contains(call)) continue;
                if (call.target.destroyed) { invokes.Remove(call); continue; }
                if (call.repeat >= 0) { call.due += Math.Max(call.repeat, 0.02f); call.order = ++invokeOrder; }
                else invokes.Remove(call);
                MethodInfo m = Find(call.target.GetType(), call.method, 0);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + call.method + " couldn't be called."); continue; }
                try { m.Invoke(call.target, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }

        internal static void Advance(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
                // Only WaitForSeconds delays a coroutine; any other yielded value, a nested
                // coroutine included, resumes it next frame, unlike Unity, which waits for that
                // coroutine to finish.
                co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time + 0.01f;
            }
            catch (Exception e) { co.done = true; Debug.LogException(e); }
        }

        static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch)
                {
                    if (o is GameObject go) Remove(go);
                    else if (o is Component c && !c.destroyed)
                    {
                        c.destroyed = true;
                        c.gameObject.components.Remove(c);
                        invokes.RemoveAll(i => i.target == c);
                    }
                }
            }
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            go.transform.parentField?.children.Remove(go.transform);
            invokes.RemoveAll(i => ReferenceEquals(i.target.gameObject, go));
            objects.Remove(go);
        }

        /// <summary>场景里可用的碰撞体, 按创建顺序</summary>
        internal static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
            list.Sort((a, b) => a.order.CompareTo(b.order));
            return list;
        }

        static Rigidbody2D Body(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parentField)
                if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
            return null;
        }

        static void Triggers()
        {
            List<Collider2D> all = Colliders();
            var live = new HashSet<Collider2D>(all);
            touching.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2));
            var enter = new List<(Collider2D, Collider2D)>();
            Rigidbody2D[] bodies = all.Select(c => Body(c.gameObject)).ToArray();
            Box[] boxes = all.Select((c, i) => bodies[i] == null ? c.Box() : c.Box().Swept(bodies[i].velocity * -Time.deltaTime)).ToArray();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (bodies[i] == null && bodies[j] == null) continue;
                    if (!boxes[i].Overlaps(boxes[j])) { touching.Remove((a, b)); continue; }
                    if (touching.Add((a, b))) enter.Add((a, b));
                }
            // Only OnTriggerEnter2D is sent; unlike Unity, there is no OnTriggerStay2D or
            // OnTriggerExit2D, and pairs that stop overlapping are just forgotten.
            foreach (var (a, b) in enter)
            {
                if (a.Usable) SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                if (b.Usable) SendToObject(b.gameObject, "OnTriggerEnter2D", a);
            }
        }

        /// <summary>鼠标下最上面的(z 最小, 其次最后创建的)、有这个消息的碰撞体</summary>
        static Collider2D Under(Vector2 p, string message)
        {
            Collider2D best = null;
            foreach (Collider2D c in Colliders())
            {
                if (c.gameObject.layer == 2 || !c.Box().Contains(p)) continue;
                if (!c.gameObject.components.Any(x => x is MonoBehaviour && Find(x.GetType(), message, 0) != null)) continue;
                if (best == null || c.transform.position.z <= best.transform.position.z) best = c;
            }
            return best;
        }

        /// <summary>
        /// Only OnMouseEnter and OnMouseDown are sent here; Unity also sends OnMouseExit,
        /// OnMouseOver, OnMouseUp and OnMouseDrag.
        /// </summary>
        static void Mouse()
        {
            if (Camera.main == null) return;
            Vector2 p = Camera.main.ScreenToWorldPoint(mouse);
            Collider2D over = Under(p, "OnMouseEnter");
            if (over != null && over != hovered) SendToObject(over.gameObject, "OnMouseEnter");
            hovered = over;
            if (buttons[0] && !leftWasDown)
            {
                Collider2D hit = Under(p, "OnMouseDown");
                if (hit != null) SendToObject(hit.gameObject, "OnMouseDown");
            }
            leftWasDown = buttons[0];
        }
    }
}
