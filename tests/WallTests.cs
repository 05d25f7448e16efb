/*
 * Tests walls, spikes, the pot and the lily pad, working like the special zombie tests: they
 * hand-wire prefabs, place them with Put (row, x), advance EngineLoop and assert on HP, animator
 * values, sounds and spawned clones. The class does not pass started, so the first test sets
 * wholescp.gamestart itself before stepping. Spike builds spike plants of either type with their
 * pool and leftover Ci, which lets one test cover the normal and steel versions. Where a reaction
 * would normally wait for an event, the tests call it directly, for example CreateZombieeat,
 * Createdamage or enablecoll.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 坚果墙, 地刺, 花盆, 莲叶和霉菌（issue 12）
public class WallTests : LawnTest
{
    static GameObject Thing(string name) => EngineLoop.Prefab(name);

    [Fact]
    public void WallsHoldWearAndGoOffAtTheEnd()
    {
        var nut = Level.Plant<jianguoqiang>("jianguoqiang", 50, 4000, 30);
        nut.single = Thing("single"); nut.mutiple = Thing("mutiple");
        nut.throwpoint = nut.throwpoin = Level.Child(nut.gameObject, "throwpoint").transform;
        nut.isone = true; nut.HP = 4000; nut.maxHP = 4000;
        nut.jitui = Shot<jianguoqiangtwo>("jitui", 100, 0, b => { b.canjitui = true; b.GetComponent<CircleCollider2D>().radius = 1; });
        var wall = Put<jianguoqiang>(nut.gameObject, 2, 0);
        var zombie = Put<Putong>(Level.Zombie(), 2, 0.6f);
        // Starts the game by hand so the wall and zombie begin updating.
        level.wholescp.gamestart = true;
        EngineLoop.Step();
        // With isone, the test expects the HP to rise from 4000 to 4200 on the first Step.
        Assert.Equal(4200f, wall.HP);
        Assert.True(zombie.thereisplants || Level.Until(() => zombie.thereisplants, 2)); // 僵尸被挡住

        zombie.CreateZombieeat();
        EngineLoop.Run(0.3f);
        // One bite takes 50, so 4200 becomes 4150, and a "single" piece is thrown.
        Assert.Equal(4150f, wall.HP);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "single(Clone)");
        wall.HP = 2000;
        EngineLoop.Run(0.2f);
        // At 2000 HP the wall must be in statement 2, pass 2000 to the animator and have thrown
        // two "mutiple" pieces.
        Assert.Equal(2, wall.statement);
        Assert.Equal(2000f, wall.GetComponent<Animator>().GetFloat("HP"));
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == "mutiple(Clone)"));
        wall.HP = 150;
        bool knocked = false;
        // The flag is ORed over five Steps because the knockback may show on only one frame before
        // the wall is gone.
        for (int i = 0; i < 5; i++) { EngineLoop.Step(); knocked |= zombie.isbeingjitui; }
        Assert.True(wall == null);
        Assert.Single(All<jianguoqiangtwo>()); // 最后一口气: 把僵尸顶回去
        Assert.True(Playing("jianguoqiangbaozha"));
        Assert.True(knocked);

        var tall = Level.Plant<gaojianguo>("gaojianguo", 125, 8000, 30);
        tall.single = Thing("single"); tall.mutiple = Thing("mutiple");
        tall.throwpoint = tall.throwpoin = Level.Child(tall.gameObject, "throwpoint").transform;
        tall.istwo = true;
        tall.gaojiangua = Shot<Gaojiangua>("gaojiangua", 1800, 0, b => b.gameObject.AddComponent<BoxCollider2D>().enabled = false);
        var g = Put<gaojianguo>(tall.gameObject, 0, 0);
        EngineLoop.Step();
        // With istwo, the tall wall goes from 8000 to 8300 HP.
        Assert.Equal(8300f, g.HP);
        g.HP = 300;
        EngineLoop.Step();
        Gaojiangua squash = Assert.Single(All<Gaojiangua>());
        EngineLoop.Step();
        squash.Createdamage();
        Assert.True(squash.GetComponent<BoxCollider2D>().enabled);
        // Accepts either a playing "za" or any effect source holding that clip; ?. skips sources
        // that have no clip.
        Assert.True(Playing("za") || level.yinxiao.AudioSource.Any(s => s.clip?.name == "za"));
    }

    [Fact]
    public void PlantsAreEatenOrSquashed()
    {
        var sun = Level.Sun();
        var big = Level.Sunflower(sun).GetComponent<SunFlower>();
        big.istwo = true; big.HP = 800;
        big.sunboomprefab = Shot<Sunboom>("sunboom", 300, 0);
        var flower = Put<SunFlower>(big.gameObject, 1, 0);
        var small = Put<SunFlower>(Level.Sunflower(sun), 2, 0);
        EngineLoop.Step();
        // The flower's HP of 800 must survive placement unchanged.
        Assert.Equal(800f, flower.HP); // 二阶向日葵
        // At 150 HP the flower is destroyed and leaves a single Sunboom.
        flower.HP = 150;
        EngineLoop.Step();
        Assert.True(flower == null);
        Sunboom boom = Assert.Single(All<Sunboom>());
        EngineLoop.Step();
        boom.enablecoll();

        small.HP = 0;
        EngineLoop.Run(0.04f);
        Assert.True(small == null);
        // A plant that reaches 0 HP plays "eaten" as it is removed.
        Assert.True(Playing("eaten"));

        var squashed = Put<SunFlower>(Level.Sunflower(sun), 3, 0);
        EngineLoop.Step();
        // A bare trigger on the "zombieyabian" layer stands in for a crushing zombie.
        var foot = new GameObject("yabian");
        foot.transform.position = squashed.transform.position;
        Level.Body<BoxCollider2D>(foot, "zombieyabian", 1, 1, true);
        EngineLoop.Step();
        Assert.True(squashed.isbeingyabian);
        // Crushing flattens the plant to a y scale of 0.4 and removes it within 3.1 s.
        Assert.Equal(0.4f, squashed.transform.localScale.y, 3);
        EngineLoop.Run(3.1f);
        Assert.True(squashed == null);
    }

    /// <summary>
    /// Builds a spike shooter. If the type has no "firepoint" field it gets a new "firpoint" child,
    /// otherwise null is written. A Ci is set as the leftover spike and the pool as its damage
    /// source.
    /// </summary>
    static T Spike<T>(GameObject pool, string poolname) where T : AllPlants
    {
        var s = Shooter<T>(typeof(T).Name, 1, 0.5f);
        Level.Set(s, "firpoint", s.GetType().GetField("firepoint") == null ? Level.Child(s.gameObject, "firpoint").transform : null);
        Level.Set(s, "Cipre", Level.Plant<Ci>("ci", 0, 300, 0).gameObject);
        Level.Set(s, "poolprefab", pool);
        return s;
    }

    [Fact]
    public void SpikesHurtWalkersAndPopCars()
    {
        GameObject pool = Thing("Dicipool");
        var dp = pool.AddComponent<DiciPool>();
        dp.Dicidamage = Shot<Dicidamage>("dicidamage", 20, 0);
        dp.Dicionedamage = Shot<Dicidamage>("dicionedamage", 20, 0, b => { b.isone = true; b.oneposs = 1; });
        var dici = Put<Dici>(Spike<Dici>(pool, "Dicipool").gameObject, 2, 0);
        // Two uses: the walker is hit twice, then the car takes one use.
        dici.dicitimes = 2;
        var walker = Target(2, 0);
        EngineLoop.Step();
        Assert.True(dici.thereisazombie);
        Assert.False(dici.GetComponent<Animator>().GetBool("idle"));
        dici.Createdamage();
        EngineLoop.Run(0.2f);
        // Each 20 damage spike hit lowers the walker's 1000 HP to 980, then 960.
        Assert.Equal(980f, walker.HPzom);
        dici.Createdamage(); // 池里的伤害用完回去, 再用一次
        EngineLoop.Run(0.2f);
        Assert.Equal(960f, walker.HPzom);
        // The pool holds one child again, since the damage object went back after use.
        Assert.Equal(1, GameObject.Find("Dicipool(Clone)").transform.childCount);

        var car = Target(2, 3, 20000);
        car.tag = "car";
        EngineLoop.Step();
        car.transform.position = dici.transform.position;
        EngineLoop.Step();
        // Driving a car over the spike halves its 20000 HP to 10000 and uses up one of the two
        // uses.
        Assert.Equal(10000f, car.HPzom); // 车被扎爆
        Assert.Equal(1, dici.dicitimes);
        dici.dicitimes = 0; // 用完了: 留下一根刺, 自己消失
        EngineLoop.Step();
        Assert.Single(All<Ci>());
        EngineLoop.Run(0.2f);
        Assert.True(dici == null);
        // The leftover Ci must be gone again after 0.2 s.
        Assert.Empty(All<Ci>());

        GameObject gpool = Thing("Gangdicipool");
        var gp = gpool.AddComponent<GangdiciPool>();
        gp.Dicidamage = Shot<Gangdicidamage>("gangdicidamage", 40, 0);
        gp.Dicionedamage = Shot<Gangdicidamage>("gangdicionedamage", 40, 0, b => b.oneposs = 1);
        var steel = Spike<Gangdiici>(gpool, "Gangdicipool");
        steel.middlebigci = Level.Child(steel.gameObject, "middle"); Level.Art(steel.middlebigci, "ci");
        steel.rightbigci = Level.Child(steel.gameObject, "right"); Level.Art(steel.rightbigci, "ci");
        steel.istwo = true; steel.isone = true; steel.oneposs = 1;
        var g = Put<Gangdiici>(steel.gameObject, 1, 0);
        var walker2 = Target(1, 0);
        EngineLoop.Step();
        // The steel spike with istwo is expected to start with 18 uses.
        Assert.Equal(18, g.dicitimes);
        g.Createdamage(); g.CreateOnedamage();
        EngineLoop.Run(0.2f);
        // Two 40 damage hits take 1000 to 920.
        Assert.Equal(920f, walker2.HPzom);
        Assert.True(walker2.isxuanyun); // 一型的伤害会晕
        // With 5 uses left, the right big spike hides and the middle one stays.
        g.dicitimes = 5;
        EngineLoop.Step();
        Assert.False(g.rightbigci.activeSelf);
        Assert.True(g.middlebigci.activeSelf);
        g.dicitimes = 0;
        EngineLoop.Run(0.1f);
        Assert.True(g == null);
    }

    [Fact]
    public void PotAndLilyPadCarryAndHeal()
    {
        // Local helper that makes a holder plant of 300 HP with a disabled circle collider and its
        // "plant" field set to the "plants" mask.
        T Holder<T>(string name) where T : AllPlants
        {
            var h = Level.Plant<T>(name, 25, 300, 7.5f);
            h.gameObject.AddComponent<CircleCollider2D>().enabled = false;
            Level.Set(h, "plant", Level.Mask("plants"));
            return h;
        }
        var pot = Put<Huapen>(Holder<Huapen>("Huapen").gameObject, 1, 0);
        var padprefab = Holder<Lianye>("Lianye");
        padprefab.istwo = true; padprefab.healtime = 2;
        padprefab.heal = Thing("heal"); padprefab.image = Thing("healimage");
        var pad = Put<Lianye>(padprefab.gameObject, 2, 0);
        EngineLoop.Step();
        Assert.False(pot.checkupon);
        Assert.Equal(300f, pot.HP);
        EngineLoop.Run(2.1f);
        // 2.1 s is past the 2 s heal time, yet no heal appears while the pad holds no plant.
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "heal(Clone)"); // 上面没有植物: 不治疗

        Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, 0);
        Put<SunFlower>(Level.Sunflower(Level.Sun()), 2, 0);
        EngineLoop.Run(0.1f);
        Assert.True(pot.checkupon && pad.checkupon);
        // With a plant on top, the pot's HP rises from 300 to 31000, its box collider turns off
        // and its animator switches to "above".
        Assert.Equal(31000f, pot.HP);
        Assert.False(pot.GetComponent<BoxCollider2D>().enabled);
        Assert.True(pot.GetComponent<Animator>().GetBool("above"));
        EngineLoop.Run(2.1f);
        // The lily pad, now holding a plant, heals within another 2.1 s.
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "heal(Clone)");
    }
}
