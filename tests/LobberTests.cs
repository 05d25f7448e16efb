/*
 * Tests lobbed shooters and one-shot plants. Each test builds a plant or projectile as a prefab in
 * code, places it on the lawn, drives the engine loop by single steps or timed runs, and then
 * checks zombie HP and flags. Probe and Area are the two local builders: Probe makes a small body
 * for probe projectiles, and Area turns a Shot prefab into a fixed-size box trigger.
 * Animation-event methods are called by hand in the order the animator would call them, so the
 * order of calls such as shoottrybullet and then shoottruebullet matters. Targets placed earlier
 * in a test stay on the lawn and are checked again later in the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 投手和一次性的植物（issue 11）
public class LobberTests : LawnTest
{
    /// <summary>
    /// Probe projectiles only need to touch things, so the prefab gets a small circle body, a
    /// rigidbody and the behaviour T, and nothing that deals damage.
    /// </summary>
    static GameObject Probe<T>(string name) where T : MonoBehaviour
    {
        GameObject go = EngineLoop.Prefab(name);
        Level.Body<CircleCollider2D>(go, "Default", 0.2f, 0.2f, true);
        Level.Rigid(go);
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// Builds on Shot with 0 as its third argument, then disables the circle collider and adds a w
    /// by h trigger box that acts as the hit area. The optional wire callback is passed on to Shot
    /// so callers can set fields on T.
    /// </summary>
    static GameObject Area<T>(string name, float damage, float w, float h, System.Action<T> wire = null) where T : trueBullet
    {
        GameObject go = Shot<T>(name, damage, 0, wire);
        go.GetComponent<CircleCollider2D>().enabled = false;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h); box.isTrigger = true;
        return go;
    }

    [Fact]
    public void LobbersFindTheFirstZombieAndSplash()
    {
        var melon = Shooter<xiguatoushou>("xiguatoushou");
        melon.firepoint.localPosition = new Vector3(0, 1, 0);
        melon.trybulletfirepoint = Level.Child(melon.gameObject, "tryfirepoint", 0.4f).transform;
        // The probe is fired first, and the place where it meets a zombie is what attackpoint is
        // checked against below.
        melon.tryBulletPrefab = Probe<tryBullet>("try");
        // The real melon swaps its circle collider for a 0.3 box and carries a 26-damage splash
        // area of 2.6 by 0.5.
        melon.trueBulletPrefab = Shot<西瓜>("xigua", 80, 5, b => { b.times = 2.07f; b.aoedamage = Area<冰瓜aoe>("aoe", 26, 2.6f, 0.5f); b.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f); b.GetComponent<CircleCollider2D>().enabled = false; });
        // Gravity is turned on for the real shot only.
        melon.trueBulletPrefab.GetComponent<Rigidbody2D>().gravityScale = 1;
        var m = Put<xiguatoushou>(melon.gameObject, 2, -4);
        // first and beside share row 2, 0.9 apart, so beside falls inside the 2.6-wide splash.
        // other is in row 3 and must keep full health.
        var first = Target(2, 1.7f); var beside = Target(2, 2.6f); var other = Target(3, 1.7f);
        EngineLoop.Step();
        m.shoottrybullet();
        EngineLoop.Run(0.2f);
        Assert.InRange(m.attackpoint.x, 1.3f, 3.5f); // 探测弹碰到第一只僵尸的地方
        Assert.True(m.GetComponent<Animator>().GetBool("create"));
        m.shoottruebullet();
        EngineLoop.Run(3);
        // first may take both the direct hit and the splash, so only an upper bound is checked.
        // beside takes exactly one splash: 1000 - 26 = 974.
        Assert.True(first.HPzom <= 1000 - 26 && beside.HPzom == 1000 - 26); // 溅射到旁边
        Assert.Equal(1000f, other.HPzom);

        var wintermelon = Shooter<binggua>("binggua");
        wintermelon.firepoint.localPosition = new Vector3(0, 1, 0);
        wintermelon.trybulletfirepoint = Level.Child(wintermelon.gameObject, "tryfirepoint", 0.4f).transform;
        wintermelon.tryBulletPrefab = Probe<tryBullet>("try");
        // Same build as the melon, except the splash area also sets freezebullet, which the slow
        // check below relies on.
        wintermelon.trueBulletPrefab = Shot<冰瓜>("binggua", 80, 5, b => { b.times = 2.07f; b.aoedamage = Area<冰瓜aoe>("bingaoe", 26, 2.6f, 0.5f, a => a.freezebullet = true); b.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f); b.GetComponent<CircleCollider2D>().enabled = false; });
        wintermelon.trueBulletPrefab.GetComponent<Rigidbody2D>().gravityScale = 1;
        // Placed in row 3 so that other, untouched by the first melon, is now in its lane.
        var w = Put<binggua>(wintermelon.gameObject, 3, -4);
        EngineLoop.Step();
        w.shoottrybullet();
        EngineLoop.Run(0.2f);
        w.shoottruebullet();
        EngineLoop.Run(3);
        Assert.True(other.isslowed); // 冰瓜让它减速
        Assert.True(other.HPzom < 1000);
    }

    [Fact]
    public void AppleMortarProbesThreeLanes()
    {
        var mortar = Level.Plant<PingguoPaijipao>("PingguoPaijipao", 300, 300, 7.5f);
        GameObject Point(string n, float y) => Level.Child(mortar.gameObject, n, 0.5f, y);
        mortar.firepoint = Point("firepoint", 0).transform;
        // The mortar has three check points at +1.29, 0 and -1.29 beside the fire point, one for
        // each lane flag.
        mortar.upcheckpoint = Point("up", 1.29f).transform; mortar.middlecheckpoint = Point("middle", 0).transform; mortar.downcheckpoint = Point("down", -1.29f).transform;
        mortar.pingguotrybullet = Probe<PGPJPtry>("pgtry");
        mortar.gameObject.AddComponent<AudioSource>();
        GameObject apple = Area<PingguopaijipaoBUllet>("apple", 300, 1, 1, b => { b.yanwu = EngineLoop.Prefab("yanwu"); b.attackpoint = Level.Child(b.gameObject, "attackpoint").transform; });
        // All three lanes fire the same apple prefab, so the test tells lanes apart only through
        // the shouldhit flags.
        mortar.uptrubullet = mortar.middletrubullet = mortar.downtrubullet = apple;
        var p = Put<PingguoPaijipao>(mortar.gameObject, 2, -4);
        // A zombie in row 1, beside the mortar's row 2, is expected to set shouldhitup and nothing
        // else.
        var z = Target(1, 2);
        EngineLoop.Step();
        // Checking before any probe has flown leaves attack off, which shows the flags start
        // false.
        p.Checkshouldhit();
        Assert.False(p.GetComponent<Animator>().GetBool("attack")); // 还没有探到僵尸
        p.Shoottrybullet();
        EngineLoop.Run(0.5f);
        Assert.True(p.shouldhitup);
        Assert.False(p.shouldhitmiddle || p.shouldhitdown);
        p.Checkshouldhit();
        Assert.True(p.GetComponent<Animator>().GetBool("attack"));
        p.Shoottruebullet();
        EngineLoop.Step();
        // Only one shell exists after Shoottruebullet, because only the up lane was flagged.
        var shell = Assert.Single(All<PingguopaijipaoBUllet>());
        Assert.True(shell.GetComponent<Rigidbody2D>().velocity.x > 0);
        // The flight is skipped by moving the shell onto the zombie and enabling its collider by
        // hand. The 300 damage leaves 1000 - 300 = 700.
        shell.transform.position = z.transform.position;
        shell.Enabledcoll(); // 落地时动画打开碰撞体
        EngineLoop.Step();
        Assert.Equal(700f, z.HPzom);
        Assert.NotNull(Names("yanwu"));
    }

    [Fact]
    public void ExplosionsHitTheirAreaAndGo()
    {
        var cherry = Level.Plant<CherryBoom>("CherryBoom", 150, 300, 50);
        // The blast is a 3.9 square dealing 1800.
        cherry.boom = Area<CherryBoomBullet>("cherryboom", 1800, 3.9f, 3.9f);
        var c = Put<CherryBoom>(cherry.gameObject, 2, 0);
        // near is inside the blast and drops from 2000 to 200; far is expected to stay outside it
        // at 2000.
        var near = Target(1, 1.29f, 2000); var far = Target(2, 3, 2000);
        EngineLoop.Step();
        c.CreateBoomcoll();
        EngineLoop.Step();
        Assert.Equal((200f, 2000f), (near.HPzom, far.HPzom));
        Assert.Contains(level.yinxiao.AudioSource, s => s.clip?.name == "CherryBoomClip");
        GameObject small = Area<CherrySmallBoom>("cherrysmall", 0, 0.2f, 0.2f, b => { b.speed = 1; b.smallboom = EngineLoop.Prefab("smallboom"); });
        // The split cherry deals 0 damage and has isone set. Both fenlie slots hold the same small
        // prefab, so Different produces two copies of it.
        var split = Put<CherryBoomBullet>(Area<CherryBoomBullet>("cherryboom1", 0, 0.1f, 0.1f, b => { b.isone = true; b.fenlie1 = b.fenlie2 = small; }), 4, 4);
        EngineLoop.Step();
        split.Different(); // 一阶樱桃分裂成两颗小樱桃
        Assert.Equal(2, All<CherrySmallBoom>().Length);
        // Within 0.6 s at speed 1 both small cherries are gone. Each leaves a smallboom clone, and
        // these are counted by clone name.
        EngineLoop.Run(0.6f);
        Assert.Empty(All<CherrySmallBoom>());
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == "smallboom(Clone)"));

        var doom = Level.Plant<Huimiegu>("Huimiegu", 125, 300, 50);
        doom.isone = true;
        foreach (string point in new[] { "kengpoint", "damagepoint", "yanwupoint" }) Level.Set(doom, point, Level.Child(doom.gameObject, point).transform);
        doom.keng = EngineLoop.Prefab("keng");
        Level.Art(doom.keng, "keng");
        var crater = doom.keng.AddComponent<Huimiegukeng>();
        // fadedtime 1 drives the timing below: after 1.1 s the crater shows the faded sprite, and
        // by about 2.1 s it is destroyed.
        crater.fadedtime = 1; crater.faded1 = new Sprite("faded"); crater.Damage = Level.Child(doom.keng, "damage"); crater.Damage.SetActive(false);
        doom.baiping = EngineLoop.Prefab("baiping"); doom.yanwu = EngineLoop.Prefab("yanwu");
        // shanghai2 covers 20 by 20 and shanghai1 covers 1 by 1. With isone set, the test expects
        // no shanghaiyi object to appear.
        doom.shanghai2 = Area<HuimieguBoom_Common>("shanghai", 0, 20, 20);
        doom.shanghai1 = Area<HuimieguBoom_Common>("shanghaiyi", 0, 1, 1);
        var d = Put<Huimiegu>(doom.gameObject, 3, 0);
        EngineLoop.Step();
        // Placing the plant is enough to set boom. CreateDamage is then called by hand, and the
        // plant is gone after one step.
        Assert.True(d.GetComponent<Animator>().GetBool("boom"));
        d.CreateDamage();
        EngineLoop.Step();
        Assert.True(d == null);
        Assert.True(far.HPzom <= 200);
        Assert.Null(Names("shanghaiyi")); // 一级用一级的伤害
        Huimiegukeng k = Assert.Single(All<Huimiegukeng>());
        // The crater's Damage child starts inactive in the prefab and is expected to be switched
        // on once the crater is spawned.
        Assert.True(k.Damage.activeSelf);
        EngineLoop.Run(1.1f);
        Assert.Equal("faded", k.GetComponent<SpriteRenderer>().sprite.name); // 坑慢慢淡去
        EngineLoop.Run(1);
        Assert.True(k == null);
        EngineLoop.Run(0.2f);
        // By this point the damage areas have also removed themselves.
        Assert.Empty(All<HuimieguBoom_Common>());
    }

    [Fact]
    public void IceShroomAndPeppersCoverTheirLines()
    {
        var ice = Level.Plant<Hanbinggu>("Hanbinggu", 75, 300, 50);
        // The freeze lasts 4 seconds, so Run(4.1f) lands just after it should have worn off.
        ice.Hanbing1 = Area<HanbingguBingdong>("bingdong", 20, 20, 20, b => { b.truefreezebullet = true; b.freezeseconds = 4; b.lastingtime = 1; });
        var h = Put<Hanbinggu>(ice.gameObject, 0, 0);
        // a and b are far apart to show that the 20 by 20 area reaches across the lawn.
        var a = Target(0, 4); var b = Target(4, -3);
        EngineLoop.Step();
        h.CreateBigcoll();
        h.Sound();
        EngineLoop.Step();
        Assert.True(a.isfreezed && b.isfreezed); // 全场冻住
        EngineLoop.Run(4.1f);
        Assert.False(a.isfreezed);

        GameObject fire = EngineLoop.Prefab("danhuo");
        Level.Art(fire, "fire");
        fire.AddComponent<改变图层>();
        // The jalapeno deals 1800 over a 20 by 0.8 strip, and each flame is a danhuo prefab with a
        // fire sprite.
        GameObject pepper = Area<huobaolajiaoboom>("jalapeno", 1800, 20, 0.8f, j => { j.danhuo = fire; j.Sound = j.gameObject.AddComponent<AudioSource>(); });
        pepper.GetComponent<BoxCollider2D>().enabled = false;
        // row shares the pepper's row 2 and drops from 2000 to 200; next is in row 3 and must stay
        // at 2000.
        var row = Target(2, 4, 2000); var next = Target(3, 4, 2000);
        Put<huobaolajiaoboom>(pepper, 2, 0);
        EngineLoop.Run(0.5f);
        Assert.Equal((200f, 2000f), (row.HPzom, next.HPzom)); // 只烧一整行
        Assert.True(UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == "danhuo(Clone)") > 10);
        EngineLoop.Run(2);
        // By 2.5 s after placement the pepper has removed itself.
        Assert.Empty(All<huobaolajiaoboom>());

        // This pepper's strip is 3.9 tall, so it reaches the rows on either side: upper in row 1
        // and next in row 3 freeze, while outside in row 4 does not.
        GameObject chill = Area<hanbinglajiao>("hanbinglajiao", 100, 20, 3.9f, j => { j.danhuo = fire; j.truefreezebullet = true; });
        chill.GetComponent<BoxCollider2D>().enabled = false;
        var upper = Target(1, -2); var outside = Target(4, -4);
        Put<hanbinglajiao>(chill, 2, 0);
        EngineLoop.Run(0.5f);
        Assert.True(upper.isfreezed && next.isfreezed);
        Assert.False(outside.isfreezed);
    }

    [Fact]
    public void SquashMineAndChomper()
    {
        var squash = Level.Plant<Wogua>("Wogua", 50, 300, 30);
        squash.yinying = Level.Child(squash.gameObject, "yinying"); Level.Art(squash.yinying, "shadow");
        squash.zombiesLayer = Level.Mask("zombies");
        GameObject jump = Area<WoguaAttack>("woguaattack", 0, 2, 1.2f);
        // All four attack slots share one 0-damage 2 by 1.2 prefab.
        squash.att1 = squash.att2 = squash.att3 = squash.att4 = jump;
        var s = Put<Wogua>(squash.gameObject, 2, 0);
        var victim = Target(2, 1);
        // big is tagged big and has 3000 HP. It is expected to end at 1200, a loss of 1800, while
        // victim is only flagged as flattened.
        var big = Target(2, 1.2f, 3000);
        big.tag = "big";
        EngineLoop.Step();
        // One step with zombies close by is enough for the squash to pick a side.
        Assert.True(s.b1 || s.b2);
        Assert.True(s.GetComponent<Animator>().GetBool("lookright"));
        s.FinishLook();
        EngineLoop.Run(0.1f);
        Assert.True(victim.isbeingyabian); // 小僵尸被压扁
        Assert.Equal(1200f, big.HPzom);
        EngineLoop.Run(0.5f);
        // The squash destroys itself within 0.6 s after the jump.
        Assert.True(s == null);

        var mine = Level.Plant<PotatoMine>("PotatoMine", 25, 300, 30);
        mine.readytime = 2;
        mine.bigshade = Level.Child(mine.gameObject, "bigshade"); mine.smallshad = Level.Child(mine.gameObject, "smallshade");
        mine.bigcoll = mine.GetComponent<BoxCollider2D>();
        mine.smallcoll = mine.gameObject.AddComponent<BoxCollider2D>(); mine.smallcoll.isTrigger = true;
        mine.boom = Area<trueBullet>("potatoboom", 1800, 1.3f, 1.3f);
        mine.smallboom = EngineLoop.Prefab("smallboom");
        var p = Put<PotatoMine>(mine.gameObject, 4, 0);
        // early steps on the mine at 0.5 s, before readytime 2 has passed. sbisbitting is set, but
        // readytoboom stays off.
        var early = Target(4, 0.3f, 2000);
        EngineLoop.Run(0.5f);
        Assert.True(p.sbisbitting);
        Assert.False(p.GetComponent<Animator>().GetBool("readytoboom")); // 还没出土: 踩了也不炸
        EngineLoop.Run(2);
        Assert.True(p.GetComponent<Animator>().GetBool("isready"));
        // Isout and then Enbaleboom are called in animator order. The 1800 blast takes early from
        // 2000 to 200.
        p.Isout();
        EngineLoop.Step();
        Assert.True(p.GetComponent<Animator>().GetBool("readytoboom"));
        p.Enbaleboom();
        EngineLoop.Step();
        Assert.Equal(200f, early.HPzom);

        var old = Level.Plant<tudoudilei>("tudoudilei", 25, 300, 30);
        old.readytime = 1;
        old.bigshade = Level.Child(old.gameObject, "bigshade"); old.smallshad = Level.Child(old.gameObject, "smallshade");
        old.bigcoll = old.GetComponent<BoxCollider2D>();
        old.smallcoll = old.gameObject.AddComponent<BoxCollider2D>();
        old.boom = Area<trueBullet>("oldboom", 1800, 1.3f, 1.3f); old.smallboom = EngineLoop.Prefab("smallboom");
        var t = Put<tudoudilei>(old.gameObject, 3, 3);
        EngineLoop.Run(1.1f);
        Assert.True(t.GetComponent<Animator>().GetBool("isready"));
        t.Isout();
        // The stepper is placed only after Isout, and within 0.1 s it turns readytoboom on.
        var stepper = Target(3, 3.2f, 2000);
        EngineLoop.Run(0.1f);
        Assert.True(t.GetComponent<Animator>().GetBool("readytoboom"));
        t.Enbaleboom();
        EngineLoop.Step();
        Assert.Equal(200f, stepper.HPzom);
        // The same probe prefab is placed twice. On the sunflower's cell it sets hitplants and is
        // gone by 0.2 s. At (0, 7), outside the lawn, it is destroyed on the first step.
        GameObject probe = Probe<Tudoutry>("tudoutry");
        Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, -2);
        var inside = Put<Tudoutry>(probe, 1, -2);
        var outside = Put<Tudoutry>(probe, 0, 7);
        EngineLoop.Step();
        Assert.True(inside.hitplants); // 探到植物
        Assert.True(outside == null); // 草地外: 直接消失
        EngineLoop.Run(0.2f);
        Assert.True(inside == null);

        var chomper = Level.Plant<BigMouthFlower>("BigMouthFlower", 150, 300, 30);
        chomper.attackrange = chomper.gameObject.AddComponent<BoxCollider2D>();
        // The chomper's try bullet is a Shot dealing 1800 that lets the plant find and eat the
        // zombie.
        chomper.Bigmouthtrybullet = Shot<大嘴花>("dazuihua", 1800, 10);
        chomper.needtochowtimes = 3;
        var m = Put<BigMouthFlower>(chomper.gameObject, 0, 0);
        var meal = Target(0, 0.9f);
        EngineLoop.Step();
        Assert.True(m.thereiszom);
        m.Idletobigeat();
        m.Bigeat();
        EngineLoop.Run(0.1f);
        Assert.True(meal == null); // 一口吃掉
        m.Bigtochow();
        // Three chow cycles match needtochowtimes 3. After them slaow turns on and haseaten counts
        // one meal, and Slaowtoidle then resets chowtimes to 0.
        for (int i = 0; i < 3; i++) { m.Chowtimeplus(); m.Chowtoslaow(); }
        Assert.Equal(1, m.haseaten);
        Assert.True(m.GetComponent<Animator>().GetBool("slaow"));
        m.Slaowtoidle();
        Assert.Equal(0, m.chowtimes);
    }

    [Fact]
    public void WindJackfruitCloverAndRollers()
    {
        var blover = Level.Plant<Jufengganlan>("Jufengganlan", 100, 300, 30);
        blover.gameObject.AddComponent<AudioSource>().clip = new AudioClip("wind", 1);
        // Both bullet slots share one 0-damage 20 by 1.2 wind tagged Wind.
        blover.commonbullet = blover.twobullet = Area<Wind>("wind", 0, 20, 1.2f, w => w.tag = "Wind");
        var jf = Put<Jufengganlan>(blover.gameObject, 2, -4);
        var flyer = Target(2, 2); var up = Target(3, 2);
        flyer.isbeingjitui = true; // 飞在空中的
        EngineLoop.Step();
        jf.Shoottruebullet();
        EngineLoop.Step();
        // flyer was marked as knocked back first, so it is expected to be both in the air and
        // blown. up, in row 3, is blown as well.
        Assert.True(flyer.isbeingintheair && flyer.isblowed);
        Assert.True(up.isblowed);
        EngineLoop.Run(0.6f);
        Assert.Empty(All<Wind>());

        var clover = Level.Plant<Sanyecao>("Sanyecao", 100, 300, 30);
        clover.gameObject.AddComponent<AudioSource>();
        // The clover's area covers 30 by 30 and lasts 0.2 s.
        clover.Wind = Area<KillAllAndLasting>("sanyecaowind", 0, 30, 30, k => k.lastingtime = 0.2f);
        var sy = Put<Sanyecao>(clover.gameObject, 0, -4);
        EngineLoop.Step();
        sy.CreateBigcoll();
        EngineLoop.Run(0.1f);
        Assert.True(up == null); // 场上的都吹走
        // The extra 0.2 s lets the clover's area expire before the roller part begins.
        EngineLoop.Run(0.2f);

        var roller = Area<MidiBaolingqiu>("baolingqiu", 100, 0.5f, 0.5f, bq => { bq.istwo = true; bq.truebulletspeed = 3; });
        var z1 = Target(2, 0); var z2 = Target(3, 2);
        var ball = Put<MidiBaolingqiu>(roller, 2, -2);
        EngineLoop.Run(1.5f);
        // z1 shares the ball's row 2 and loses 100, going from 1000 to 900. After that first hit
        // the ball must pick up vertical velocity.
        Assert.Equal(900f, z1.HPzom);
        Assert.True(ball.firsthitzombie);
        Assert.NotEqual(0f, ball.GetComponent<Rigidbody2D>().velocity.y); // 打中后斜着滚

        var jack = Level.Plant<Boluomi>("Boluomi", 100, 300, 30);
        // The seed is built as a plant prefab with 100 max HP and handed to the roller as
        // ziprefab.
        GameObject seed = Level.Plant<Boluomizi>("boluomizi", 0, 100, 0).gameObject;
        seed.GetComponent<Boluomizi>().hasimage = true;
        seed.GetComponent<Boluomizi>().maxHP = 100;
        jack.twobullet = Area<Boluomigun>("boluomigun", 200, 0.6f, 0.6f, g => { g.truebulletspeed = 4; g.image = Level.Child(g.gameObject, "image"); g.imageanim = g.gameObject.GetComponent<Animator>(); g.ziprefab = seed; });
        var z3 = Target(4, 1);
        Put<Boluomi>(jack.gameObject, 4, -2);
        EngineLoop.Run(1);
        Assert.True(All<Boluomi>().Length == 0); // 种下就滚出去
        // z3 loses 200 (1000 to 800), the jackfruit plant is already gone, and at least one seed
        // remains.
        Assert.Equal(800f, z3.HPzom);
        Assert.NotEmpty(All<Boluomizi>());

        var pusher = Shooter<Baiguaxiangpushou>("Baiguaxiangpushou", 2);
        pusher.truespr = Level.Art(Level.Child(pusher.gameObject, "truespr"), "baigua");
        pusher.onebullet = Area<BaiguaBullet>("baiguabullet", 300, 1, 1, bb => { bb.isone = true; bb.cantuoluo = true; });
        pusher.resttime = 1;
        var bp = Put<Baiguaxiangpushou>(pusher.gameObject, 1, -3);
        var armoured = Target(1, -2, 1500);
        // The expected HP comes from maxHP, not from the 1500 passed to Target: 270 - 20 = 250.
        armoured.maxHP = 270;
        EngineLoop.Step();
        // 0.04 s after Sitdowmonce is enough for attack to turn on.
        bp.Sitdowmonce();
        EngineLoop.Run(0.04f);
        Assert.True(bp.GetComponent<Animator>().GetBool("attack"));
        bp.Createdamage();
        EngineLoop.Step();
        Assert.Equal(270f - 20, armoured.HPzom); // 打掉护甲
        bp.Returntoidle();
        // After Returntoidle the pusher may not push again yet.
        Assert.False(bp.canpush);

        // A knock-back push bullet placed at (0, 4) is gone within 0.5 s.
        var push = Put<PushBullet>(Shot<PushBullet>("push", 10, 6, pb => pb.canjitui = true), 0, 4);
        EngineLoop.Run(0.5f);
        Assert.True(push == null); // 出了草地就消失
    }
}
