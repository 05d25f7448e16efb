// 起点: 做 Unity 主机的事, 搭一关并通过游戏自己的代码把它玩到胜利, 打印发生了什么。
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        EngineLoop.Reset(7);
        Level level = Level.Lawn();
        EngineLoop.Step();
        System.Console.WriteLine("sun: " + level.sun.sunnumerhere);
        return EngineLoop.Exceptions.Count == 0 ? 0 : 1;
    }
}
