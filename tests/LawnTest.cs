// 测试的共同起点: 每个测试一片新的草地, 并检查循环里没有记录到异常
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class LawnTest : IDisposable
{
    protected readonly Level level;

    protected LawnTest(bool full = false)
    {
        EngineLoop.Reset(3);
        level = full ? Level.Full() : Level.Lawn();
        EngineLoop.Step();
    }

    protected static T Put<T>(GameObject prefab, int row, float x) where T : Component =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, Level.Rows[row], 0), Quaternion.identity).GetComponent<T>();

    protected static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();

    /// <summary>某个音效源正放着名叫 clip 的声音</summary>
    protected bool Playing(string clip) =>
        Array.Exists(level.yinxiao.AudioSource, s => s.clip != null && s.clip.name == clip && s.isPlaying);

    public void Dispose()
    {
        Assert.Empty(EngineLoop.Exceptions);
    }
}
