/*
 * Tests the wave spawner on a test lawn that has two zombie kinds, costing 1 and 2 points, and a
 * points budget for each wave. Each test sets up the spawner, calls Begin, then advances simulated
 * time with EngineLoop.Run or Level.Until. It then checks the current wave, the zombies on the
 * lawn, the banners and the win screen. No wave arrives until Begin sets gamestart. KillAll
 * empties the lawn so the spawner can advance early.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 僵尸的波次, 进度条和预告, 胜利, 闪电战（issue 4）
public class WaveTests : LawnTest
{
    readonly NewZombieCome waves;
    readonly GameObject empty;

    public WaveTests() : base(true)
    {
        waves = level.waves;
        empty = Level.Walker<EmptyZombie>("EmptyZombie").gameObject;
        waves.lines = level.lines;
        waves.zombieKinds = new[] { level.putong, empty };
        waves.zombiePoint = new[] { 1, 2 };
        waves.zombieWeight = new[] { 1, 1 };
        // Wave budgets are 0, 4 and 6, and the tests expect maxWave 3 after Begin.
        waves.wavePoint = new[] { 0, 4, 6 };
        // times[0] is the 3-second wait before wave 1. times[1] is the 30-second wait that wave 2
        // gets while zombies remain.
        waves.times = new[] { 3, 30, 30, 1000 };
        waves.firstWave = waves.lastWave = 10;
    }

    AllZombies[] Zombies() => All<AllZombies>();

    void KillAll()
    {
        foreach (AllZombies z in Zombies()) z.HPzom = 0;
        // The 1.1 s of animation is enough for the spawner to notice the empty lawn, since the
        // first test sees wave 3 straight after this.
        Animations.Play(1.1f);
    }

    void Begin()
    {
        level.cameraScript.gamestart = true; // 开场结束时摄像机会设的
        // This short run lets the spawner see the start flag before the test's own timings begin.
        EngineLoop.Run(0.1f);
    }

    [Fact]
    public void WavesComeOnTimeOrWhenTheLawnIsClear()
    {
        EngineLoop.Run(5);
        Assert.Equal(0, waves.presentWave); // 游戏没开始, 不来
        Begin();
        Assert.Equal(3, waves.maxWave);

        EngineLoop.Run(3.1f);
        Assert.Equal(1, waves.presentWave);
        Assert.Empty(Zombies()); // 第 0 波的点数比最便宜的僵尸还少

        EngineLoop.Run(1.2f); // 草地上没有僵尸, 下一波马上来
        Assert.Equal(2, waves.presentWave);
        AllZombies[] come = Zombies();
        Assert.NotEmpty(come);
        // Putong costs 1 point and EmptyZombie costs 2, each counted twice. So a budget of 4 buys
        // either one EmptyZombie (4) or two Putong (2+2).
        Assert.Equal(4, come.Sum(z => z is EmptyZombie ? 4 : 2)); // 每只扣两次点数, 正好花完
        Assert.All(come, z => Assert.Contains(z.transform.position.y, Level.Rows));
        // New zombies appear between x 5.9 and 6.7.
        Assert.All(come, z => Assert.InRange(z.transform.position.x, 5.9f, 6.7f));
        Assert.Equal(come.Length, level.zombieeatPool.ZombieNumbersInScene);

        EngineLoop.Run(10);
        // 10 s is well short of the 30 s in times[1], so the wave stays at 2.
        Assert.Equal(2, waves.presentWave); // 僵尸还在, 等 times[1] 秒
        KillAll(); // 打光了, 下一波马上来
        Assert.Equal(3, waves.presentWave);
        Assert.Equal(Zombies().Length, level.zombieeatPool.ZombieNumbersInScene);
    }

    [Fact]
    public void DeterminedCertainAndSpecialZombiesJoinTheirWaves()
    {
        waves.DeterminedWave = 1;
        // The Putong is set for row 0 and lands on lines[0] near x 6. The EmptyZombie gets row 10,
        // and the test only checks that it lands in some lawn row.
        waves.dtmRow0 = new[] { 10, 0 };
        waves.dtmZB0 = new[] { empty, level.putong };
        waves.wavePoint = new[] { 0, 0, 2 };
        // By the assertions below, entries of 2 here take effect when presentWave reaches 3.
        waves.CerternWave = new[] { 2 };
        waves.CerternWavezombie = new[] { empty };
        waves.SpecialZombieWave = new[] { 2 };
        waves.SpecialZombieKind = new[] { level.putong };
        Begin();
        EngineLoop.Run(3.1f);
        Vector3 first = Assert.Single(All<Putong>()).transform.position;
        Assert.Equal(level.lines[0].position.y, first.y);
        Assert.InRange(first.x, 6f, 6.3f);
        Assert.Contains(Assert.Single(All<EmptyZombie>()).transform.position.y, Level.Rows);

        KillAll();
        EngineLoop.Run(10);
        Assert.Equal(3, waves.presentWave);
        Assert.Equal(5 + 1 + 1, Zombies().Length); // 每行一只, 一只特殊的, 加上随机的一只（点数 2 只够买一只）
        Assert.True(All<EmptyZombie>().Length >= 5 && All<Putong>().Length >= 1);
    }

    [Theory]
    [InlineData(new int[0])]
    [InlineData(new[] { 2, 3 })] // 特定的波次比特殊的多
    public void SpecialZombiesComeOnTheirOwnWaves(int[] certain)
    {
        // With every budget at 0, only the special Putong can arrive, and it comes with wave 2.
        waves.wavePoint = new[] { 0, 0, 0 };
        waves.CerternWave = certain;
        waves.CerternWavezombie = certain.Select(_ => empty).ToArray();
        waves.SpecialZombieWave = new[] { 1 };
        waves.SpecialZombieKind = new[] { level.putong };
        Begin();
        EngineLoop.Run(3.1f);
        Assert.Equal(1, waves.presentWave);
        Assert.Empty(Zombies());
        EngineLoop.Run(1.2f);
        Assert.Equal(2, waves.presentWave);
        Assert.IsType<Putong>(Assert.Single(Zombies()));
    }

    [Fact]
    public void ProgressBarAndBannersFollowTheWaves()
    {
        // With first and last wave at 1 and 2, the first part of the bar holds a single wave, so
        // the bar reads 1.
        waves.firstWave = 1; waves.lastWave = 2;
        waves.wavePoint = new[] { 1, 2, 2 };
        Begin();
        Assert.False(waves.NewProgressobj.activeSelf);
        EngineLoop.Run(3.1f);
        Assert.True(waves.NewProgressobj.activeSelf);
        NewProcess bar = waves.NewProgressobj.GetComponent<NewProcess>();
        Assert.Equal(1f, bar.progress, 3); // 第一段只有一波
        Assert.False(waves.yidabo.activeSelf);

        KillAll(); // 场上空了: 一大波马上预告
        Assert.True(waves.yidabo.activeSelf);
        Wavesetfalse banner = waves.yidabo.GetComponent<Wavesetfalse>();
        // The banner's audio and hide steps are called directly instead of waiting for them.
        banner.Sound();
        Assert.True(banner.waveaudio.isPlaying);
        banner.SetFalse();
        Assert.False(waves.yidabo.activeSelf);

        Assert.True(Level.Until(() => waves.presentWave == 2, 20));
        // Once wave 2 arrives, the bar moves past 1.
        Assert.True(bar.progress > 1f);
        Assert.False(waves.zuihouyibo.activeSelf);
        Assert.True(Level.Until(() => waves.zuihouyibo.activeSelf, 21));
    }

    [Fact]
    public void WinOnlyWhenTheLastWaveIsCleared()
    {
        Begin();
        // Wave 3 is the last. The 80 s limit covers the 30 s waits between waves.
        Assert.True(Level.Until(() => waves.presentWave == 3, 80));
        // Zombies are still alive here, so the win screen must stay hidden.
        EngineLoop.Run(6);
        Assert.NotEmpty(Zombies());
        Assert.False(waves.Win.activeSelf);
        KillAll();
        EngineLoop.Run(5);
        Assert.True(waves.Win.activeSelf);
    }

    [Fact]
    public void LightningWarSendsItsRushes()
    {
        GameObject red = Level.Walker<EmptyZombie>("Red").gameObject, black = Level.Walker<EmptyZombie>("Black").gameObject;
        GameObject redeye = Level.Walker<EmptyZombie>("RedEye").gameObject, huoba = Level.Walker<EmptyZombie>("Huoba").gameObject;
        var war = waves.gameObject.AddComponent<LightningWarCome>();
        war.lines = level.lines.Select(l => l.gameObject).ToArray();
        war.Red = red; war.Black = black; war.RedEye = redeye; war.Huobas = new[] { huoba };
        // Every rush is set for wave 2 except Black, set for wave 5, which this level never
        // reaches.
        war.RushRedWave = new[] { 2 }; war.RushBlackWave = new[] { 5 };
        war.RushRedEyeWave = new[] { 2 }; war.RushRedEyeNumber = new[] { 2 };
        war.ThrowHuobaWave = new[] { 2 }; war.ThrowHuobaNumber = new[] { 3 };
        Begin();
        // Wave 1 has a budget of 0, so wave 2 follows soon after the 3 s start.
        EngineLoop.Run(4.5f);
        Assert.Equal(2, waves.presentWave);
        // These extra seconds let the wave-2 rushes spawn.
        EngineLoop.Run(2.5f);

        AllZombies[] reds = Zombies().Where(z => z.name == "Red(Clone)").ToArray();
        Assert.Equal(3, reds.Length);
        Assert.Single(reds.Select(z => z.transform.position.y).Distinct()); // 同一行
        Assert.Equal(2, Zombies().Count(z => z.name == "RedEye(Clone)"));
        Assert.Equal(3, Zombies().Count(z => z.name == "Huoba(Clone)"));
        Assert.DoesNotContain(Zombies(), z => z.name == "Black(Clone)");
    }
}
