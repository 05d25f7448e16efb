// 测试的共同起点: 每个测试一片新的草地, 并检查循环里没有记录到异常
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class LawnTest : IDisposable
{
    protected readonly Level level;

    protected LawnTest()
    {
        EngineLoop.Reset(3);
        level = Level.Lawn();
        EngineLoop.Step();
    }

    protected static T Put<T>(GameObject prefab, int row, float x) where T : Component =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, Level.Rows[row], 0), Quaternion.identity).GetComponent<T>();

    public void Dispose()
    {
        Assert.Empty(EngineLoop.Exceptions);
    }
}
