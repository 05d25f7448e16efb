// 测试的共同起点: 每个测试一片新的草地, 并检查循环里没有记录到异常
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base class for every test class. The constructor resets the engine loop and builds a lawn, and
/// Dispose fails the test if the loop recorded any exception. xUnit creates a new instance for each
/// test, so every test gets its own lawn.
/// </summary>
public abstract class LawnTest : IDisposable
{
    protected readonly Level level;

    protected LawnTest(bool full = false, bool started = false)
    {
        EngineLoop.Reset(3);
        // LevelTests asks for the full level; the other test classes use the plain lawn.
        level = full ? Level.Full() : Level.Lawn();
        EngineLoop.Step();
        if (started)
        {
            // With started set, gamestart is turned on and the loop is stepped once more before
            // the test body runs.
            level.wholescp.gamestart = true; // 僵尸一出来就走
            EngineLoop.Step();
        }
    }

    /// <summary>一阵风（标签 Wind 的触发器）</summary>
    protected static GameObject Wind(Vector3 position, float w, float h)
    {
        // Builds a trigger with a rigidbody, tagged Wind, of the given size.
        var wind = new GameObject("wind") { tag = "Wind" };
        wind.transform.position = position;
        Level.Body<BoxCollider2D>(wind, "Default", w, h, true);
        Level.Rigid(wind);
        return wind;
    }

    /// <summary>
    /// Takes its height from Level.Rows[row], so row must be a valid index. It returns the clone's
    /// T component, or null if the clone has none.
    /// </summary>
    protected static T Put<T>(GameObject prefab, int row, float x) where T : Component =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, Level.Rows[row], 0), Quaternion.identity).GetComponent<T>();

    /// <summary>一个射手: 发射点, 检测点（检测框 length × wide 的中心）, 僵尸层</summary>
    protected static T Shooter<T>(string name, float length = 12, float wide = 0.5f) where T : AllPlants
    {
        T p = Level.Plant<T>(name, 100, 300, 7.5f);
        p.length = length; p.wide = wide;
        // Only fields that exist on T are filled, and GetField finds public ones only. The
        // firepoint goes 0.4 units ahead, and the checkpoint goes at length / 2 so it sits at the
        // middle of the check box; a length of 12 puts it at x 6.
        foreach (string point in new[] { "firepoint", "checkpoint" })
            if (typeof(T).GetField(point) != null)
                Level.Set(p, point, Level.Child(p.gameObject, point, point == "firepoint" ? 0.4f : length / 2, 0).transform);
        if (typeof(T).GetField("zombies") != null) Level.Set(p, "zombies", Level.Mask("zombies"));
        return p;
    }

    /// <summary>一颗植物子弹的预制体（PlantBullet 层, 触发器, 刚体, 动画）</summary>
    protected static GameObject Shot<T>(string name, float damage = 20, float speed = 8, Action<T> wire = null) where T : trueBullet
    {
        GameObject go = EngineLoop.Prefab(name);
        Level.Art(go, name);
        Level.Body<CircleCollider2D>(go, "PlantBullet", 0.3f, 0.3f, true);
        Level.Rigid(go);
        go.AddComponent<Animator>();
        T b = go.AddComponent<T>();
        // The Animator is added before the bullet component so anim can be wired straight to it.
        b.damage = damage; b.truebulletspeed = speed; b.anim = go.GetComponent<Animator>();
        wire?.Invoke(b);
        return go;
    }

    /// <summary>站着不动的靶子僵尸</summary>
    protected static EmptyZombie Target(int row, float x, float hp = 1000)
    {
        EmptyZombie z = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, row, x);
        // Setting maxHP as well as HPzom makes the target start at full health.
        z.maxHP = z.HPzom = hp;
        return z;
    }

    protected static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();

    /// <summary>场上由名叫 name 的预制体生成的对象</summary>
    protected static GameObject Names(string name) => All<GameObject>().FirstOrDefault(g => g.name == name + "(Clone)");

    /// <summary>某个音效源正放着名叫 clip 的声音</summary>
    protected bool Playing(string clip) =>
        Array.Exists(level.yinxiao.AudioSource, s => s.clip != null && s.clip.name == clip && s.isPlaying);

    public void Dispose()
    {
        // Any exception the loop caught during the test fails it here, even if every assertion
        // passed.
        Assert.Empty(EngineLoop.Exceptions);
    }
}
