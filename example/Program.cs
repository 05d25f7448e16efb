// 起点: 做 Unity 主机的事, 搭一关并通过游戏自己的代码把它玩到胜利, 打印发生了什么。
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each line is stamped with game time Time.time, right-aligned in six characters with two
    /// decimals.
    /// </summary>
    static void Say(string what) => Console.WriteLine($"[{Time.time,6:F2}s] {what}");

    public static int Main()
    {
        // Seed 7 fixes Random, so its draws repeat from run to run.
        EngineLoop.Reset(7);
        Level level = Level.Full();
        Say($"关卡搭好: 阳光 {level.sun.sunnumerhere}");

        Level.Until(() => level.cameraScript.finishmovecamera, 10);
        Say($"摄像机移到僵尸那边 x = {level.cameraScript.transform.position.x:F2}, 选卡面板打开");
        // Index 8 is the ninth card slot; the two steps give the scripts frames to react before
        // canstart is read.
        level.wholescp.Touchkacao(8);
        EngineLoop.Step(); EngineLoop.Step();
        Say($"拿掉卡槽第 9 张卡, 可以开始: {level.wholescp.canstart}");
        // Click itself steps two frames, pressing on the first and releasing on the second.
        EngineLoop.Click(level.nonbots[1].transform.position);
        EngineLoop.Step();
        Say($"点选卡面板上的豌豆射手补上, 可以开始: {level.wholescp.canstart}");
        level.Intro();
        Say($"摄像机回来 x = {level.cameraScript.transform.position.x:F2}, 准备-安放-植物, gamestart = {level.wholescp.gamestart}");

        level.Plant(0, 2, 0);
        Say($"向日葵种在第 2 行第 0 列, 阳光剩 {level.sun.sunnumerhere}");
        // [^1] takes the last SunFlower found; the loop below needs the planting to have worked,
        // since sunflower is null otherwise.
        SunFlower sunflower = level.cells[2, 0].therehasbeenplants ? UnityEngine.Object.FindObjectsOfType<SunFlower>()[^1] : null;
        for (int i = 0; i < 4; i++)
        {
            sunflower.CreateSunshine();
            EngineLoop.Step();
            EngineLoop.Click(UnityEngine.Object.FindObjectsOfType<Yangguang>()[0].transform.position);
            Say($"向日葵掉下阳光, 点到了: 阳光 {level.sun.sunnumerhere}, 一共收集 {level.sun.wholecollectsunnumber}");
        }
        level.Plant(1, 2, 1);
        Say($"豌豆射手种在第 2 行第 1 列, 阳光剩 {level.sun.sunnumerhere}");

        int wave = 0;
        // seen and hit make each zombie's first hit and its defeat print once, however often the
        // check runs.
        var seen = new HashSet<AllZombies>();
        var hit = new HashSet<AllZombies>();
        bool won = Level.Until(() =>
        {
            if (level.waves.presentWave != wave)
            {
                wave = level.waves.presentWave;
                Say($"第 {wave} 波来了 (共 {level.waves.maxWave} 波), 场上僵尸 {UnityEngine.Object.FindObjectsOfType<Putong>().Length}");
            }
            foreach (Putong z in UnityEngine.Object.FindObjectsOfType<Putong>())
            {
                if (z.HPzom < z.maxHP && hit.Add(z)) Say($"豌豆打中僵尸: HP {z.maxHP} -> {z.HPzom}");
                if (z.HPzom <= 0 && seen.Add(z)) Say($"僵尸在 x = {z.transform.position.x:F2} 被豌豆打倒 (HP {z.HPzom})");
            }
            return level.waves.Win.activeSelf;
        }, 200);
        Say(won ? $"胜利! 进度条走到 {level.waves.NewProgressobj.GetComponent<NewProcess>().progress:F2}" : "没有赢");
        Say($"循环里记录的异常: {EngineLoop.Exceptions.Count}");
        // Exit code 0 only for a win with no exception logged by the loop.
        return won && EngineLoop.Exceptions.Count == 0 ? 0 : 1;
    }
}
