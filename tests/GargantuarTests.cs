/*
 * Builds giant zombies and checks their smashing, imp throwing, weapons, death and the half
 * giant's glide. The Giant helper turns a walker into a giant: it adds an extended collider, a
 * front check point, a smash area, named art parts, two audio sources and an imp prefab. The tests
 * run on a started lawn, so placed zombies walk at once. They call animation-step methods such as
 * Startza, Createyabian, Throwxiaogui and Disappear by hand, stepping the loop between calls.
 * After each call they check colliders, velocity, bandages, spawned imps and plant removal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 巨人僵尸一家和它们的武器（issue 8）
public class GargantuarTests : LawnTest
{
    /// <summary>
    /// Passing started: true sets gamestart, so zombies move as soon as they are placed.
    /// </summary>
    public GargantuarTests() : base(started: true) { }

    /// <summary>一个巨人: 身体, 延伸碰撞体, 前方检测点, 压扁区域, 各个部件, 两个音源</summary>
    public static T Giant<T>(GameObject imp = null) where T : AllJiagangteer
    {
        // Uses the type name as the prefab name, so each giant kind gets its own prefab.
        T g = Level.Walker<T>(typeof(T).Name);
        GameObject go = g.gameObject;
        go.tag = "big";
        g.maxHP = 3000; g.origionspeed = 0.3f;
        // The extended collider starts disabled; the death check later expects it and the main
        // collider both to be off.
        g.extendcoll = go.AddComponent<BoxCollider2D>(); g.extendcoll.enabled = false;
        // The check point and smash area sit 0.9 units left of the body, which is the front
        // because giants walk toward negative x.
        g.jiagangcheckpoint = Level.Child(go, "jiagangcheckpoint", -0.9f).transform;
        g.yabianarea = Level.Child(go, "yabianarea", -0.9f);
        // The smash area is a 1×1 trigger on the zombieyabian layer. It starts inactive:
        // Createyabian turns it on, and it should switch itself off within 0.2 seconds.
        Level.Body<BoxCollider2D>(g.yabianarea, "zombieyabian", 1, 1, true);
        g.yabianarea.AddComponent<yabianxiaoshi>();
        g.yabianarea.SetActive(false);
        // Level.Set assigns each child to the giant field of the same name, so every part name
        // here must match a field on T.
        foreach (string part in new[] { "neishou", "waishou", "hongyanjing", "wuqi", "xiaoguitou", "diaoluowuqi", "bengdai1", "bengdai2" })
            Level.Set(g, part, Level.Art(Level.Child(go, part), part).gameObject);
        // The bandages stay hidden until HP drops: at 1900 of 3000 only bengdai1 shows, and at 900
        // bengdai2 shows too.
        g.bengdai1.SetActive(false); g.bengdai2.SetActive(false);
        g.zasource = go.AddComponent<AudioSource>(); g.zasource.clip = new AudioClip("za", 1);
        g.diesource = go.AddComponent<AudioSource>(); g.diesource.clip = new AudioClip("die", 1);
        // The default imp is a walker named imp, so thrown imps are counted as "imp(Clone)".
        g.xiaoguiprefab = imp ?? Level.Walker<EmptyZombie>("imp").gameObject;
        return g;
    }

    [Fact]
    public void GargantuarSmashesThrowsItsImpAndDies()
    {
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 2, 0);
        var giant = Put<JGTE1JuRen>(Giant<JGTE1JuRen>().gameObject, 2, 2.5f);
        var katana = Put<JGTE3WuShiDao>(Giant<JGTE3WuShiDao>().gameObject, 0, 4);
        EngineLoop.Step();
        Assert.Equal(0f, giant.radious); // 巨人不啃, 只砸
        // The katana giant is expected to use a check radius of 0.8.
        Assert.Equal(0.8f, katana.checkradious);
        // Waits up to 8 seconds for the giant to reach the flower and ask to smash.
        Assert.True(Level.Until(() => giant.needtoza, 8));
        giant.Startza();
        EngineLoop.Step();
        Assert.Equal(0f, giant.rb.velocity.x);
        giant.Soundza();
        giant.Createyabian();
        EngineLoop.Step();
        Assert.True(flower.isbeingyabian); // 植物被压扁, 3 秒后消失
        EngineLoop.Run(0.2f);
        Assert.False(giant.yabianarea.activeSelf);
        // Hasfinishedza should let the giant walk again; the 3-second run covers the squashed
        // flower's removal.
        giant.Hasfinishedza();
        EngineLoop.Run(3);
        Assert.True(flower == null);
        Assert.True(giant.rb.velocity.x < 0);

        giant.HPzom = 1900;
        EngineLoop.Step();
        Assert.True(giant.bengdai1.activeSelf && !giant.bengdai2.activeSelf);
        giant.HPzom = 900;
        EngineLoop.Step();
        Assert.True(giant.bengdai2.activeSelf);
        // The throw flag should be set only while the giant is right of -5.65 + 5.2 = -0.45.
        Assert.Equal(giant.transform.position.x > -5.65f + 5.2f, giant.GetComponent<Animator>().GetBool("throwxiaogui"));
        giant.Startthrow();
        giant.Throwxiaogui();
        giant.Finishthrowxiaogui();
        giant.Destroyxiaoguitou();
        EngineLoop.Step();
        Assert.Single(All<EmptyZombie>(), z => z.name == "imp(Clone)");
        Assert.True(giant.xiaoguitou == null);
        giant.HPzom = 800;
        EngineLoop.Step();
        // A further drop to 800 HP must not set the throw flag again, because the imp is thrown
        // only once.
        Assert.False(giant.GetComponent<Animator>().GetBool("throwxiaogui")); // 只扔一次

        giant.HPzom = 0;
        EngineLoop.Step();
        // At 0 HP both colliders should be off, so the dying giant no longer collides with
        // anything.
        Assert.False(giant.coll.enabled || giant.extendcoll.enabled);
        giant.Sounddie();
        Assert.True(giant.diesource.isPlaying);
        giant.Disappear();
        EngineLoop.Step();
        Assert.True(giant == null);
    }

    [Fact]
    public void RedEyeImpsAndPlainGiants()
    {
        var red = Put<JGTE0RedEye>(Giant<JGTE0RedEye>().gameObject, 1, 3);
        var mother = Put<JGTE2XiaoGui>(Giant<JGTE2XiaoGui>().gameObject, 3, 3);
        var staff = Put<JGTE5JinGuBang>(Giant<JGTE5JinGuBang>().gameObject, 4, 3);
        var pan = Put<JGTE6PingDiGuo>(Giant<JGTE6PingDiGuo>().gameObject, 0, 3);
        // The flower is placed 0.9 units left of the red-eye giant, at x 2.1, which is where that
        // giant's smash area sits.
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, 3 - 0.9f);
        EngineLoop.Step();
        red.HPzom = 0;
        red.CreateDieYabian(); // 死的时候再砸一下
        EngineLoop.Step();
        Assert.True(flower.isbeingyabian);
        // Createxiaoguimen should spawn six imps at once.
        mother.Createxiaoguimen();
        Assert.Equal(6, All<EmptyZombie>().Count(z => z.name == "imp(Clone)"));
        // The staff and pan giants should keep their full 3000 HP and keep walking left.
        Assert.All(new AllJiagangteer[] { staff, pan }, g => Assert.Equal(3000f, g.HPzom));
        Assert.True(staff.rb.velocity.x < 0 && pan.rb.velocity.x < 0);
    }

    [Fact]
    public void WeaponsSlashLightAndBurn()
    {
        var plant = Put<SunFlower>(Level.Sunflower(Level.Sun()), 2, -2);
        // All four weapon components go onto one JuRen prefab before it is placed.
        var sword = Giant<JGTE1JuRen>();
        var gj = sword.gameObject.AddComponent<JGTE4GuangJian>();
        // With mintime and maxtime both 1, the sword's interval is exactly 1 second.
        gj.mintime = 1; gj.maxtime = 1;
        gj.jianqipoint = Level.Child(sword.gameObject, "jianqipoint", -1).transform;
        GameObject wave = EngineLoop.Prefab("jianqi");
        Level.Body<BoxCollider2D>(wave, "zombieeat", 0.4f, 1, true);
        Level.Rigid(wave);
        var jq = wave.AddComponent<Guangjianjianqi>();
        // The sword wave moves left at 6 units per second and deals 100 damage.
        jq.Speed = -6; jq.EatDamage = 100; jq.special = true; jq.disappeartime = 3; jq.notsound = true;
        gj.jianqi = wave;
        var light = sword.gameObject.AddComponent<JGTE7HongLvDeng>();
        light.honglvdengspr = sword.sprite; light.hongdeng = new Sprite("hongdeng");
        var pick = sword.gameObject.AddComponent<JGTE8ZuanShiGao>();
        pick.keng = EngineLoop.Prefab("keng"); pick.kengpoint = sword.jiagangcheckpoint;
        var fire = sword.gameObject.AddComponent<JGTE9ShaoHuoGun>();
        fire.firePrefab = Level.Child(sword.gameObject, "fire");
        Level.Body<BoxCollider2D>(fire.firePrefab, "PlantBullet", 1, 1, true);
        fire.firePrefab.AddComponent<Shaohuogunhuo>().haspool = true;
        fire.firePrefab.SetActive(false);
        // The speed is set high before placing so the traffic light can be seen slowing it to 0.26
        // once the rush ends.
        sword.origionspeed = 1.2f; // 红绿灯: 冲刺
        var g = Put<JGTE1JuRen>(sword.gameObject, 2, 3);
        (fire, light, pick) = (g.GetComponent<JGTE9ShaoHuoGun>(), g.GetComponent<JGTE7HongLvDeng>(), g.GetComponent<JGTE8ZuanShiGao>());
        EngineLoop.Step();
        // The fire child should be active right after placing and off again within 0.2 seconds.
        Assert.True(fire.firePrefab.activeSelf);
        EngineLoop.Run(0.2f);
        Assert.False(fire.firePrefab.activeSelf); // 火一亮就灭, 每秒一次
        EngineLoop.Run(1);
        Assert.InRange(g.GetComponent<JGTE4GuangJian>().nexttime, 1, 1); // 光剑每隔一阵挥一次
        g.GetComponent<JGTE4GuangJian>().CreateJianqi();
        EngineLoop.Run(1);
        // One 100-point hit from the wave should leave the plant at 200 HP.
        Assert.Equal(200f, plant.HP); // 剑气飞过去伤到植物
        Assert.Empty(All<Guangjianjianqi>());
        Assert.True(Level.Until(() => light.finishrush, 5));
        Assert.Equal(0.26f, g.origionspeed);
        Assert.Equal("hongdeng", g.sprite.sprite.name);
        pick.Createkeng();
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), o => o.name == "keng(Clone)");

        // The hit area is built inactive so its fields are set before it wakes; after waking it
        // should deactivate itself within 0.2 seconds.
        GameObject weapon = new GameObject("daoshang");
        weapon.SetActive(false);
        Level.Body<BoxCollider2D>(weapon, "zombieeat", 1, 1, true);
        Level.Rigid(weapon);
        var hit = weapon.AddComponent<Jurendaoxiaoshi>();
        hit.canlastlong = true; hit.cangouthroughplants = true; hit.EatDamage = 50;
        weapon.SetActive(true);
        EngineLoop.Run(0.2f);
        Assert.False(weapon.activeSelf); // 武器的打击区域一闪就收
    }

    [Fact]
    public void HalfGiantGlidesInLandsOrIsBlownAway()
    {
        JGTE10Half Half()
        {
            // Each half giant gets a judgewind trigger child carrying JudgeIntheair, which senses
            // the wind.
            var h = Giant<JGTE10Half>();
            GameObject judge = Level.Child(h.gameObject, "judgewind");
            Level.Body<BoxCollider2D>(judge, "Default", 1, 1, true);
            h.judgewind = judge.AddComponent<JudgeIntheair>();
            return h;
        }
        var a = Put<JGTE10Half>(Half().gameObject, 1, 4);
        var b = Put<JGTE10Half>(Half().gameObject, 3, 4);
        EngineLoop.Step();
        // A half giant should start gliding at -2 units per second.
        Assert.Equal(-2f, a.rb.velocity.x);
        a.Landed();
        EngineLoop.Step();
        Assert.False(a.isintheairgoon);
        Assert.True(a.GetComponent<Animator>().GetBool("landed"));

        // A 3×3 wind placed on the second half giant should lift it at once and blow it off the
        // lawn within 5 seconds.
        Wind(b.transform.position, 3, 3);
        EngineLoop.Run(0.1f);
        Assert.True(b.isbeingintheair);
        EngineLoop.Run(5);
        Assert.True(b == null); // 被吹走
    }
}
