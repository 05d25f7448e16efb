using System;
using System.Linq;
using UnityEngine;
using Xunit;

// 僵尸: 走, 啃, 死; 状态; 掉落部件; 有护甲的僵尸（issue 6）
public class ZombieTests : LawnTest
{
    public ZombieTests() : base(started: true) { }

    /// <summary>有手, 头, 护甲等部件的僵尸（按字段名挂上部件）</summary>
    public static T Armoured<T>(string armour = null) where T : AllZombies
    {
        T z = Level.Walker<T>(typeof(T).Name);
        foreach (string part in new[] { "arm", "hand", "head", "mouth", armour })
            if (part != null && typeof(T).GetField(part) != null) Level.Set(z, part, Level.Art(Level.Child(z.gameObject, part), part).gameObject);
        // With armour null, the third name is just "pos".
        foreach (string pos in new[] { "headpos", "handpos", armour + "pos" })
            if (typeof(T).GetField(pos) != null) Level.Set(z, pos, Level.Child(z.gameObject, pos).transform);
        foreach (string sprite in new[] { "broke1", "broke2", "redeyes" })
            if (typeof(T).GetField(sprite) != null) Level.Set(z, sprite, new Sprite(sprite));
        return z;
    }

    /// <summary>打到 zombie 身上的一颗植物子弹</summary>
    public static trueBullet Hit(AllZombies zombie, Action<trueBullet> flags = null, string tag = "Untagged", string layer = "PlantBullet")
    {
        var go = new GameObject("bullet") { tag = tag };
        go.transform.position = zombie.transform.position;
        // The trigger collider and rigidbody make the physics step report the hit.
        Level.Body<CircleCollider2D>(go, layer, 0.2f, 0.2f, true);
        Level.Rigid(go);
        var b = go.AddComponent<trueBullet>();
        b.damage = 20;
        // Flags are applied before the step so the zombie reads them when the hit lands.
        flags?.Invoke(b);
        EngineLoop.Step();
        return b;
    }

    [Fact]
    public void ZombieWalksEatsThePlantWalksOnAndDies()
    {
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 2, 0);
        var putong = Put<Putong>(Level.Zombie(), 2, 2);
        var cone = Put<Luzhangzombie>(Level.Walker<Luzhangzombie>("Luzhangzombie").gameObject, 1, 2);
        EngineLoop.Step();
        Assert.Equal(2, level.zombieeatPool.ZombieNumbersInScene);
        // The cone's armour adds to its HP on its first step.
        Assert.InRange(cone.HPzom, 400, 1800);
        Animations.Play(2);
        // Two seconds of walking covers between 0.75 and 0.85 units.
        Assert.InRange(putong.transform.position.x, 2 - 0.85f, 2 - 0.75f);

        Assert.True(Level.Until(() => putong.thereisplants, 10));
        float x = putong.transform.position.x;
        Animations.Play(2.1f); // 每秒咬一口
        Assert.Equal(x, putong.transform.position.x);
        // The flower starts at 300 HP and takes one bite per second.
        Assert.Equal(300 - 2 * putong.Eatdamage, flower.HP);
        Assert.True(Level.Until(() => flower == null, 10));
        Animations.Play(1);
        Assert.True(putong.transform.position.x < x);

        Hit(putong);
        // A plain zombie starts at 270 HP and the bullet deals 20.
        Assert.Equal(270 - 20, putong.HPzom);
        Assert.InRange(putong.alpha, 0.3f, 0.5f); // 被打中闪一下
        putong.HPzom = 0;
        EngineLoop.Step();
        Assert.True(putong.anim.GetBool("die"));
        putong.Disappear();
        EngineLoop.Step();
        Assert.True(putong == null);
        Assert.Equal(1, level.zombieeatPool.ZombieNumbersInScene);

        Hit(cone, b => { b.damage = 5000; b.unfreezebullet = true; }); // 火焰打死: 变成灰
        // Fire damage that kills removes the zombie in the same step and leaves ash behind.
        Assert.True(cone == null);
        Assert.Single(All<HuiJin>());
        Assert.Equal(0, level.zombieeatPool.ZombieNumbersInScene);
    }

    [Fact]
    public void BiteThatMissesGoesBackToThePoolOnce()
    {
        var zombie = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 2, 3);
        EngineLoop.Step();
        // The second bite is made while the first is still out. Each bite must be returned to the
        // pool exactly once.
        zombie.CreateZombieeat();
        EngineLoop.Run(1);
        zombie.CreateZombieeat();
        EngineLoop.Run(1);
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "Zombieeat(Clone)"); // 没有异常: 只还了一次
    }

    [Fact]
    public void SlowFreezeAndImmunityWearOff()
    {
        var a = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 0, 3);
        var b = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 4, 3);
        b.canbefreezed = false;
        EngineLoop.Step();
        Hit(a, x => x.freezebullet = true);
        Hit(b, x => x.freezebullet = true); // 免疫的僵尸: 打中也不减速
        EngineLoop.Step();
        Assert.True(a.isslowed);
        Assert.Equal(a.animspeedslowed, a.anim.speed);
        Assert.Equal(-a.slowspeed, a.rb.velocity.x, 3);
        Assert.False(b.isslowed);
        Assert.Equal(-b.origionspeed, b.rb.velocity.x, 3);

        // A hard freeze lasts freezeseconds and stops the zombie. The slow outlives it.
        Hit(a, x => { x.truefreezebullet = true; x.freezeseconds = 2; });
        EngineLoop.Step();
        Assert.True(a.isfreezed);
        Assert.True(a.freezeprefab.activeSelf);
        Assert.Equal(0f, a.rb.velocity.x);
        EngineLoop.Run(2.1f);
        Assert.False(a.isfreezed);
        Assert.True(a.isslowed);
        // The slow is gone by about ten seconds after the first hit.
        EngineLoop.Run(8);
        Assert.False(a.isslowed);
        Assert.Equal(-a.origionspeed, a.rb.velocity.x, 3);
    }

    [Fact]
    public void StunButterKnockBackPushAndWind()
    {
        var a = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 0, 3);
        var b = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 2, 3);
        var c = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 4, 3);
        b.canbexuanyun = b.canbebutter = b.canbejitui = false;
        EngineLoop.Step();
        Hit(a, x => x.canxuanyun = true);
        Hit(b, x => { x.canxuanyun = true; x.canbutter = true; x.canjitui = true; });
        EngineLoop.Step();
        Assert.True(a.isxuanyun);
        Assert.Equal(0f, a.rb.velocity.x);
        Assert.False(b.isxuanyun || b.isbeingbutter || b.isbeingjitui);
        // Stun wears off in about one second.
        EngineLoop.Run(1.1f);
        Assert.False(a.isxuanyun);

        Hit(a, x => x.canbutter = true);
        // Butter lasts about four seconds: still on at 3.9, off at 4.1.
        EngineLoop.Run(3.9f);
        Assert.True(a.isbeingbutter);
        EngineLoop.Run(0.2f);
        Assert.False(a.isbeingbutter);

        // Knockback lifts the zombie by jituiy and sets it back down at its old height. It ends
        // further right than it started.
        a.jituix = 1; a.jituiy = 3;
        float y = a.transform.position.y, x0 = a.transform.position.x;
        Hit(a, x => x.canjitui = true);
        EngineLoop.Step();
        Assert.True(a.transform.position.y > y);
        Assert.True(Level.Until(() => !a.isbeingjitui, 3));
        Assert.Equal(y, a.transform.position.y);
        Assert.True(a.transform.position.x > x0);

        var pusher = new GameObject("push");
        pusher.transform.position = c.transform.position + new Vector3(0, -0.5f, 0);
        // The pusher sits half a unit below the zombie on the Blocks layer, which Pushlayer must
        // include.
        Level.Body<BoxCollider2D>(pusher, "Blocks", 1, 0.3f, true);
        c.Pushlayer = Level.Mask("Blocks");
        // Two steps are needed before the push registers.
        EngineLoop.Step();
        EngineLoop.Step();
        Assert.True(c.isbeingpush);
        Assert.Equal(c.Pushspeed, c.rb.velocity.x);
        UnityEngine.Object.Destroy(pusher);

        Hit(c, tag: "Wind");
        Assert.True(c.isblowed);
        EngineLoop.Run(1.1f);
        Assert.False(c.isblowed);
    }

    [Fact]
    public void KillTagsMatchTheZombieSizes()
    {
        var small = Put<EmptyZombie>(Level.Walker<EmptyZombie>("small").gameObject, 0, 3);
        var middle = Put<EmptyZombie>(Level.Walker<EmptyZombie>("middle").gameObject, 1, 3);
        var big = Put<EmptyZombie>(Level.Walker<EmptyZombie>("big").gameObject, 2, 3);
        middle.tag = "middle"; big.tag = "big";
        foreach (var z in new[] { small, middle, big }) z.HPzom = 50000;
        EngineLoop.Step();

        // killsmall takes 30000 only from zombies without a size tag.
        foreach (var z in new[] { small, middle, big }) Hit(z, tag: "killsmall", layer: "Default");
        Assert.Equal((20000f, 50000f, 50000f), (small.HPzom, middle.HPzom, big.HPzom));
        // killmiddle takes 30000 only from middle zombies.
        foreach (var z in new[] { middle, big }) Hit(z, tag: "killmiddle", layer: "Default");
        Assert.Equal((20000f, 50000f), (middle.HPzom, big.HPzom));
        Hit(big, tag: "killall", layer: "Default");
        Hit(big, tag: "xiaotuiche", layer: "Default");
        // killall and xiaotuiche together take 40000 from a big zombie.
        Assert.Equal(10000f, big.HPzom);
        Hit(big, tag: "Superjitui", layer: "Default");
        // Superjitui takes 1800 from a big zombie but throws a small one into the air.
        Assert.Equal(8200f, big.HPzom);
        Hit(small, tag: "Superjitui", layer: "Default");
        Assert.True(small.isbeingintheair);
        EngineLoop.Run(5.1f);
        Assert.True(small == null); // 被吹飞, 五秒后离场
    }

    [Fact]
    public void LostPartsFlyOffWithTheirSprites()
    {
        var putong = Put<Putong>(Level.Zombie(), 2, 3);
        EngineLoop.Step();
        // At 100 HP the arm drops off. At 0 HP the head drops.
        putong.HPzom = 100;
        EngineLoop.Step();
        Assert.True(putong.arm == null);
        ThrowThings arm = Assert.Single(All<ThrowThings>());
        Assert.Equal("part1", arm.GetComponent<SpriteRenderer>().sprite.name);
        putong.HPzom = 0;
        EngineLoop.Step();
        Assert.Contains(All<ThrowThings>(), t => t.GetComponent<SpriteRenderer>().sprite.name == "part2");
        EngineLoop.Run(2.5f);
        Assert.Empty(All<ThrowThings>()); // 落地后回到对象池

        var debris = new GameObject("ThrowThingsPool");
        // The pool object starts inactive so its prefab is wired before its components awake.
        debris.SetActive(false);
        var tp = debris.AddComponent<ThrowThingsPool>();
        tp.thisThrowthing = EngineLoop.Prefab("debris");
        var part = tp.thisThrowthing.AddComponent<ThrowThings>();
        part.sprite = Level.Art(tp.thisThrowthing, "debris"); part.rb = tp.thisThrowthing.AddComponent<Rigidbody2D>();
        tp.thisThrowthing.AddComponent<zombieeat>();
        debris.SetActive(true);
        EngineLoop.Step();
        tp.Createdamage(new Vector3(1, 1, 0));
        EngineLoop.Step();
        // One piece of debris leaves the pool with one object created and one active.
        Assert.Equal((1, 1), (tp.countAll, tp.countActive));
    }

    [Fact]
    public void ArmourTakesTheHitsFirstAndWears()
    {
        var bucket = Put<Tietong>(Armoured<Tietong>("luzhang").gameObject, 0, 3);
        var coneprefab = Armoured<Luzhang>("luzhang");
        coneprefab.luzhangHP = 370;
        var cone = Put<Luzhang>(coneprefab.gameObject, 4, 3);
        var brick = Put<Zhuantou>(Armoured<Zhuantou>("zhuantou").gameObject, 1, 3);
        var paper = Put<Zhizhang>(Armoured<Zhizhang>("luzhang").gameObject, 2, 3);
        var porter = Armoured<Chuansongtietong>("luzhang");
        porter.chuansongmen = EngineLoop.Prefab("chuansongmen");
        porter.chuansongtietong = porter.anim = porter.GetComponent<Animator>();
        porter.luzhangHP = 1100;
        var teleport = Put<Chuansongtietong>(porter.gameObject, 3, 3);
        bucket.luzhangHP = 1100; brick.zhuantouHP = 600; brick.canbexuanyun = false; paper.luzhangHP = 300;
        EngineLoop.Step();
        // Armour HP adds on top of the base 270.
        Assert.Equal(270 + 1100, bucket.HPzom);

        // The sprite changes to broke1 with 600 armour HP left and to broke2 with 300 left. With
        // none left the armour falls off.
        bucket.HPzom = 270 + 600;
        EngineLoop.Step();
        Assert.Equal("broke1", bucket.luzhang.GetComponent<SpriteRenderer>().sprite.name);
        bucket.HPzom = 270 + 300;
        EngineLoop.Step();
        Assert.Equal("broke2", bucket.luzhang.GetComponent<SpriteRenderer>().sprite.name);
        bucket.HPzom = 270;
        // A step of 0.04 seconds gives the armour time to fall off.
        EngineLoop.Run(0.04f);
        Assert.True(bucket.luzhang == null);
        Assert.Contains(All<ThrowThings>(), t => t.GetComponent<SpriteRenderer>().sprite.name == "part7");
        // The cone's 370 HP goes to broke2 with 100 left.
        cone.HPzom = 270 + 100;
        EngineLoop.Step();
        Assert.Equal("broke2", cone.luzhang.GetComponent<SpriteRenderer>().sprite.name);
        cone.HPzom = 200;
        EngineLoop.Run(0.04f);
        Assert.True(cone.luzhang == null); // 路障掉了
        Assert.Contains(All<ThrowThings>(), t => t.GetComponent<SpriteRenderer>().sprite.name == "part4");

        Hit(brick, x => x.canxuanyun = true);
        Assert.False(brick.isxuanyun); // 砖头还在, 不会晕
        // Losing the brick makes the zombie stunnable again.
        brick.HPzom = 270;
        EngineLoop.Step();
        Assert.True(brick.canbexuanyun);

        Assert.Equal(0f, paper.radious); // 纸盒僵尸一开始不吃, 过一会儿才吃
        Assert.True(Level.Until(() => paper.radious > 0, 21));

        float x0 = teleport.transform.position.x;
        Hit(teleport);
        // The first hit moves the teleporting zombie 2.55 to 2.6 units left, sets its HP to 1800
        // and tags it small. It also leaves two portals.
        Assert.InRange(teleport.transform.position.x, x0 - 2.6f, x0 - 2.55f);
        Assert.Equal(1800f, teleport.HPzom);
        Assert.Equal("small", teleport.tag);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == "chuansongmen(Clone)"));
    }

    [Fact]
    public void FrozenLookMakesItsShards()
    {
        GameObject clips = EngineLoop.Prefab("clips");
        var go = new GameObject("ZombieFreezed");
        Level.Art(go, "freezed");
        var freezed = go.AddComponent<ZombieFreezed>();
        freezed.CLips = clips;
        EngineLoop.Step();
        // The frozen look draws at sorting order 30, above the zombies.
        Assert.Equal(30, go.GetComponent<SpriteRenderer>().sortingOrder);
        freezed.Createclips();
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "clips(Clone)");
    }
}
