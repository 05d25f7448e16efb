/*
 * Tests the special zombies end to end. Each test builds a prefab by hand: it adds components,
 * wires their fields and adds child objects such as doors, judges and bite hitboxes. It then
 * places copies with Put (row, x), advances simulated time with EngineLoop.Step or Run, and
 * asserts on HP, flags, sprites and spawned clones. Some steps call component methods directly,
 * such as Landed, HitPlant, Createfire or Changemode, instead of waiting for them to be reached.
 * The Men, Bite and Vaulter helpers build the door, bite and vaulter parts that several tests
 * share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 特殊僵尸（issue 7）
public class SpecialZombieTests : LawnTest
{
    /// <summary>
    /// Passes started: true to LawnTest, so these tests run with the game already started;
    /// WallTests omits it and sets gamestart itself where a test needs it.
    /// </summary>
    public SpecialZombieTests() : base(started: true) { }

    static GameObject Prefab(string name) => EngineLoop.Prefab(name);
    /// <summary>
    /// Returns the first scene object with exactly this name, or null if there is none;
    /// FindObjectsOfType only sees active objects, so inactive clones are not found.
    /// </summary>
    static GameObject Named(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);

    /// <summary>
    /// Builds a door child with a 200 HP Door and two damage sprites, then writes both the object
    /// and its transform into the zombie's "men" and "menposs" fields by name, so any zombie type
    /// with those fields can carry it.
    /// </summary>
    static Door Men<T>(T z) where T : AllZombies
    {
        GameObject men = Level.Child(z.gameObject, "men", -0.6f);
        Level.Body<BoxCollider2D>(men, "Default", 0.3f, 1.2f, true);
        Level.Art(men, "men");
        var door = men.AddComponent<Door>();
        door.maxHP = 200; door.broke1 = new Sprite("men1"); door.broke2 = new Sprite("men2");
        Level.Set(z, "men", men);
        Level.Set(z, "menposs", men.transform);
        return door;
    }

    /// <summary>
    /// Builds a bite prefab: a trigger on the "zombieeat" layer, a rigidbody, and a Wenhaogongji
    /// with the given damage and speed that disappears after 5. Callers pass negative speeds such
    /// as -3 and -1.
    /// </summary>
    static GameObject Bite(string name, float damage, float speed)
    {
        GameObject go = Prefab(name);
        Level.Body<BoxCollider2D>(go, "zombieeat", 1, 1, true);
        Level.Rigid(go);
        var e = go.AddComponent<Wenhaogongji>();
        e.EatDamage = damage; e.Speed = speed; e.special = true; e.disappeartime = 5;
        return go;
    }

    [Fact]
    public void DoorsTakeTheHitsFirstAndEryeGetsAngry()
    {
        var erye = ZombieTests.Armoured<Erye>("yanjing");
        Men(erye);
        erye.wenhaopos = erye.headpos;
        erye.wenhao = Bite("wenhao", 100, -3);
        erye.redeyes = new Sprite("redeyes");
        var e = Put<Erye>(erye.gameObject, 2, 3);
        var steel = ZombieTests.Armoured<Tonggangmen>("luzhang");
        Men(steel);
        steel.luzhangHP = 370;
        var t = Put<Tonggangmen>(steel.gameObject, 4, 3);
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 2, 1);
        EngineLoop.Step();
        float hp = e.HPzom;
        // The shot is placed 0.1 left of the door, so it reaches the door before the zombie's
        // body.
        var shot = Put<trueBullet>(Shot<trueBullet>("pea", 20, 0), 2, e.men.transform.position.x - 0.1f); // 打在门上
        EngineLoop.Step();
        Assert.True(shot == null); // 不穿透的子弹被门挡掉
        // 200 door HP minus the 20 pea damage gives 180, while the zombie's own HP stays
        // unchanged.
        Assert.Equal(180f, e.baozhi.HP);
        Assert.Equal(hp, e.HPzom);

        // Zeroing the door's HP breaks it; a short run lets the break take effect, and Unity's ==
        // then reports the destroyed door as null.
        e.baozhi.HP = 0;
        EngineLoop.Run(0.04f);
        Assert.True(e.men == null);
        Assert.True(e.anim.GetBool("puzzled"));
        // When the door breaks, the zombie is expected to gain 30000 HP and to become immune to
        // freezing.
        Assert.Equal(hp + 30000, e.HPzom);
        Assert.False(e.canbefreezed);
        Wenhaogongji mark = Assert.Single(All<Wenhaogongji>());
        EngineLoop.Step();
        // StartGo is called after one extra Step, so the mark exists in the scene before it is
        // launched.
        mark.StartGo();
        EngineLoop.Run(1.5f);
        // The flower's 300 HP minus the 100 bite damage gives 200.
        Assert.Equal(200f, flower.HP); // "?" 飞过去打到植物
        e.Changemode();
        // After Changemode, the speed, eat damage and HP are checked together as one tuple; the HP
        // goes from hp + 30000 to exactly twice the original hp.
        Assert.Equal((0.78f, 3000f, 2 * hp), (e.origionspeed, e.Eatdamage, e.HPzom));

        t.men.GetComponent<Door>().HP = 0;
        EngineLoop.Run(0.04f);
        Assert.True(t.men == null);
        // Breaking the steel door must throw a ThrowThings piece whose sprite is named "part16".
        Assert.Contains(All<ThrowThings>(), p => p.GetComponent<SpriteRenderer>().sprite.name == "part16");
    }

    [Fact]
    public void ZomboniLeavesIceCrushesAndExplodes()
    {
        var car = Level.Walker<Bingche>("Bingche");
        // maxHP 2000 is the scale for the sprite stages checked below, where 1500 gives "two".
        car.tag = "car"; car.maxHP = 2000;
        car.wheelone = Level.Child(car.gameObject, "wheel1"); Level.Art(car.wheelone, "wheel");
        car.wheeltwo = Level.Child(car.gameObject, "wheel2"); Level.Art(car.wheeltwo, "wheel");
        car.damage = Level.Child(car.gameObject, "damage", -0.6f);
        Level.Body<BoxCollider2D>(car.damage, "zombieyabian", 0.5f, 1, true);
        car.icepoint = Level.Child(car.gameObject, "icepoint", 0.8f).transform;
        car.Ice = Prefab("ice");
        car.Ice.AddComponent<BoxCollider2D>().isTrigger = true;
        var ice = car.Ice.AddComponent<IceDisappear>();
        // Each ice block lasts 1.5 s and is given the "Blocks" mask.
        ice.disappeartime = 1.5f; ice.Blocks = Level.Mask("Blocks");
        car.boom = Prefab("bingcheboom");
        car.one = new Sprite("one"); car.two = new Sprite("two"); car.three = new Sprite("three");
        var c = Put<Bingche>(car.gameObject, 1, 1.5f);
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, 0);
        EngineLoop.Run(1.1f);
        // Three blocks after 1.1 s fits spawns at about 0, 0.5 and 1.0 s.
        Assert.Equal(3, All<IceDisappear>().Length); // 每 0.5 秒一块冰
        Assert.Equal("one", c.sprite.sprite.name);
        // Level.Until waits up to 8 s for the car to reach the flower and squash it.
        Assert.True(Level.Until(() => flower.isbeingyabian, 8)); // 碾过去
        EngineLoop.Run(1);
        // The check is "below 6" rather than zero because the car keeps laying ice while the older
        // blocks melt after their 1.5 s.
        Assert.True(All<IceDisappear>().Length < 6); // 冰过一会儿化掉
        c.HPzom = 1500;
        EngineLoop.Step();
        Assert.Equal("two", c.sprite.sprite.name);
        c.HPzom = 0;
        EngineLoop.Run(0.04f);
        Assert.True(c == null);
        // Death spawns the bingcheboom prefab, found here by its clone name.
        Assert.NotNull(Named("bingcheboom(Clone)"));

        // The extra living walker makes the zombie count nonzero, so the count - 1 check below
        // shows that only the car left the scene.
        Put<EmptyZombie>(Level.Walker<EmptyZombie>("walker").gameObject, 3, 4); // 还活着的僵尸
        var burnt = Put<Bingche>(car.gameObject, 2, 4);
        EngineLoop.Step();
        // The count is read after one Step so that both the walker and the new car are included.
        int count = level.zombieeatPool.ZombieNumbersInScene;
        ZombieTests.Hit(burnt, b => { b.damage = 5000; b.unfreezebullet = true; }); // 火焰打死: 一堆灰, 只少一个
        Assert.True(burnt == null);
        Assert.Single(All<HuiJin>());
        Assert.Equal(count - 1, level.zombieeatPool.ZombieNumbersInScene);
    }

    [Fact]
    public void ThrownAndFlyingZombiesLandOrAreBlownAway()
    {
        // Local helper that adds a "judge" child with a trigger and a JudgeIntheair, which the
        // thrown and airborne zombies below use.
        GameObject Judge(GameObject parent)
        {
            GameObject j = Level.Child(parent, "judge");
            Level.Body<BoxCollider2D>(j, "Default", 1, 1, true);
            j.AddComponent<JudgeIntheair>();
            return j;
        }
        var imp = ZombieTests.Armoured<Xiaoguijiangshi>();
        imp.isthrow = true;
        // The judge starts inactive; the first assert below expects placement to switch it on.
        imp.thisjudge = Judge(imp.gameObject); imp.thisjudge.SetActive(false);
        var a = Put<Xiaoguijiangshi>(imp.gameObject, 1, 4);
        var b = Put<Xiaoguijiangshi>(imp.gameObject, 3, 4);
        EngineLoop.Step();
        Assert.True(a.thisjudge.activeSelf);
        // A thrown zombie moves at -throwspeed; after Landed and Endgoing it returns to
        // -origionspeed. Both checks compare to 3 decimal places.
        Assert.Equal(-a.throwspeed, a.rb.velocity.x, 3); // 被扔过来, 滑行
        a.Landed(); a.Endgoing();
        EngineLoop.Step();
        Assert.Equal(-a.origionspeed, a.rb.velocity.x, 3);
        // Wind covers a 2 by 2 area at b's position; b must be lifted within 0.1 s and removed
        // within 5 s once the wind is destroyed.
        var wind = Wind(b.transform.position, 2, 2);
        EngineLoop.Run(0.1f);
        Assert.True(b.isbeingintheair);
        UnityEngine.Object.Destroy(wind);
        EngineLoop.Run(5);
        Assert.True(b == null);

        var thrown = Level.Walker<EmptyZombie>("thrown");
        var tz = thrown.gameObject.AddComponent<ThrowZombies>();
        GameObject judge = Prefab("throwjudge");
        Level.Body<BoxCollider2D>(judge, "Default", 1, 1, true);
        Level.Rigid(judge);
        judge.AddComponent<JudgeIntheair>();
        tz.ThisJudge = judge;
        tz.yinying = Level.Child(thrown.gameObject, "yinying");
        var flying = Put<ThrowZombies>(thrown.gameObject, 2, 4);
        EngineLoop.Step();
        Assert.False(flying.yinying.activeSelf);
        // Right after placement the flying zombie sits above its lane's row height and its shadow
        // is hidden.
        Assert.True(flying.transform.position.y > Level.Rows[2]);
        EngineLoop.Run(1.5f);
        Assert.True(flying.yinying.activeSelf); // 落地, 影子回来
        // After 1.5 s it must sit exactly at row 2's y.
        Assert.Equal(Level.Rows[2], flying.transform.position.y);

        var giant = GargantuarTests.Giant<JGTE0RedEye>();
        var kj = giant.gameObject.AddComponent<KongtouJuren>();
        // judgewind and JudegbeWind refer to the same judge object, once as a component and once
        // as a GameObject.
        kj.judgewind = Judge(giant.gameObject).GetComponent<JudgeIntheair>();
        kj.JudegbeWind = kj.judgewind.gameObject;
        kj.coll = giant.GetComponent<BoxCollider2D>();
        var air = Put<KongtouJuren>(giant.gameObject, 0, 4);
        EngineLoop.Step();
        float x0 = air.transform.position.x;
        EngineLoop.Run(0.5f);
        // Gliding down must move it more than 1 unit left within 0.5 s.
        Assert.True(air.transform.position.x < x0 - 1); // 从空中滑下来
        air.Landed();
        EngineLoop.Step();
        // After landing, it must be neither in the air nor showing its wind judge.
        Assert.False(air.isintheairgoon || air.JudegbeWind.activeSelf);
        var blown = Put<KongtouJuren>(giant.gameObject, 4, 4);
        EngineLoop.Step();
        // Createext is called first so there is an extended collider for the wind to switch off.
        blown.GetComponent<JGTE0RedEye>().Createext();
        Wind(blown.transform.position, 2, 2);
        EngineLoop.Run(0.1f);
        Assert.False(blown.GetComponent<JGTE0RedEye>().extendcoll.enabled); // 被吹起来, 延伸碰撞体收起
    }

    [Fact]
    public void RushersRushThenWalk()
    {
        var ball = ZombieTests.Armoured<Ganlanqiu>("luzhang");
        // For each part name, creates a child with art of that name and stores it in the zombie's
        // field of the same name.
        foreach (string part in new[] { "jianbang", "dabi" }) Level.Set(ball, part, Level.Art(Level.Child(ball.gameObject, part), part).gameObject);
        ball.rusheat = Bite("rusheat", 300, -1);
        ball.RushAudio = ball.gameObject.AddComponent<AudioSource>();
        ball.luzhangHP = 1100; ball.origionspeed = 1.5f; ball.slowspeed = 0.75f;
        var g = Put<Ganlanqiu>(ball.gameObject, 0, 4);
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 0, 2);
        EngineLoop.Step();
        Assert.True(g.anim.GetBool("red"));
        // -1.3 is below the walking speed, so the zombie must be rushing at its origionspeed of
        // 1.5.
        Assert.True(g.rb.velocity.x < -1.3f); // 冲刺
        Assert.True(Level.Until(() => g.thereisplants, 3));
        // HitPlant and CreateRushDamage are called directly once the zombie reports a plant ahead.
        g.HitPlant();
        g.CreateRushDamage();
        EngineLoop.Run(0.3f);
        // Any HP at or below zero counts as 0, so the flower only has to be dead, not at an exact
        // value.
        Assert.Equal(0f, flower.HP <= 0 ? 0f : flower.HP);
        g.Checkspeed();
        // Checkspeed drops origionspeed from 1.5 to 0.26.
        Assert.Equal(0.26f, g.origionspeed);

        var ball2 = Put<Ganlanqiu>(ball.gameObject, 4, 4);
        EngineLoop.Step();
        // A 1 s freezing shot is expected to end the rush and give the same 0.26 walking speed.
        ZombieTests.Hit(ball2, b => { b.truefreezebullet = true; b.freezeseconds = 1; });
        EngineLoop.Step();
        Assert.True(ball2.anim.GetBool("finish")); // 冻住就停止冲刺
        Assert.Equal(0.26f, ball2.origionspeed);

        var nut = ZombieTests.Armoured<JianguoqiangZB>();
        nut.Rusheat = Bite("rusheat2", 500, -1);
        nut.two = new Sprite("two"); nut.three = new Sprite("three");
        nut.origionspeed = 1; nut.maxHP = 3000;
        var n = Put<JianguoqiangZB>(nut.gameObject, 1, 4);
        var wall = Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, 2);
        EngineLoop.Step();
        Assert.True(n.isrushing);
        Assert.True(Level.Until(() => !n.isrushing, 4));
        // Stopping sets origionspeed to 0, and Finishrushing then gives 0.26.
        Assert.Equal(0f, n.origionspeed); // 撞到植物停下
        EngineLoop.Run(0.3f);
        Assert.True(wall == null || wall.HP <= 0);
        n.Finishrushing();
        Assert.Equal(0.26f, n.origionspeed);
        n.HPzom = 1900;
        EngineLoop.Step();
        // 1900 of maxHP 3000 shows the "two" head sprite; for the tall one, 900 of 3000 shows
        // "three".
        Assert.Equal("two", n.head.GetComponent<SpriteRenderer>().sprite.name);

        var tall = ZombieTests.Armoured<GaojianguoZB>();
        tall.two = new Sprite("two"); tall.three = new Sprite("three"); tall.maxHP = 3000;
        var t = Put<GaojianguoZB>(tall.gameObject, 3, 4);
        EngineLoop.Step();
        t.HPzom = 900;
        EngineLoop.Step();
        Assert.Equal("three", t.head.GetComponent<SpriteRenderer>().sprite.name);
        // Only checks that HtiAUdio runs without throwing.
        t.HtiAUdio();
    }

    [Fact]
    public void SplittingSummoningAndSunflowerHead()
    {
        var cone = ZombieTests.Armoured<Chaonengluzhang>("luzhang");
        // A Fenlietime of 1 makes the split happen inside the 1.1 s run.
        cone.luzhangHP = 370; cone.Fenlietime = 1;
        cone.itself = cone.gameObject;
        cone.chuansong = Prefab("chuansong");
        Put<Chaonengluzhang>(cone.gameObject, 2, 3);
        EngineLoop.Run(1.1f);
        var copies = All<Chaonengluzhang>();
        // After the split, one zombie must be at row 1 and one at row 3. Sorting by descending y
        // puts Rows[1] first, so row y values fall as the index rises.
        Assert.Equal(new[] { Level.Rows[1], Level.Rows[3] }, copies.Select(c => c.transform.position.y).OrderByDescending(y => y));
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == "chuansong(Clone)"));

        var trainer = ZombieTests.Armoured<Baokemeng>("baokemeng");
        // The minimum and maximum times are both 1, so the throw happens at a fixed 1 s.
        trainer.baokemengmintime = trainer.baokemengmaxtime = 1;
        GameObject pokeball = Prefab("Jinglingqiu");
        Level.Rigid(pokeball);
        var jl = pokeball.AddComponent<Jinglingqiu>();
        jl.zhaohuanwu = new[] { Level.Walker<EmptyZombie>("zhaohuanwu").gameObject };
        jl.zhaohuanpoint = pokeball.transform;
        trainer.baokemengprefab = pokeball;
        var b = Put<Baokemeng>(trainer.gameObject, 4, 3);
        EngineLoop.Run(1.1f);
        Assert.True(b.isidling && b.anim.GetBool("baokemeng")); // 停下来扔球
        // These steps are called directly in sequence: create the three, return them, then step so
        // the object hides.
        b.Createthreebaokemeng();
        b.Returnbaokemeng();
        EngineLoop.Step();
        Assert.False(b.baokemeng.activeSelf);
        var ball = Assert.Single(All<Jinglingqiu>());
        Assert.True(ball.GetComponent<Rigidbody2D>().velocity.x < 0);
        // The ball is stopped, spawns its summon and removes itself; after one Step the summon
        // clone exists and no ball is left.
        ball.Stpomove();
        ball.Createzhaohuanwu();
        ball.Disappear();
        EngineLoop.Step();
        Assert.NotNull(Named("zhaohuanwu(Clone)"));
        Assert.Empty(All<Jinglingqiu>());

        var head = ZombieTests.Armoured<XiangrikuiZB>();
        head.xiangrikuihead = Level.Child(head.gameObject, "xiangrikuihead");
        Level.Art(head.xiangrikuihead, "xiangrikui");
        head.xiangrikuihead.AddComponent<Animator>();
        var x = Put<XiangrikuiZB>(head.gameObject, 0, 3);
        EngineLoop.Step();
        Assert.True(x.xiangrikuiheadanim.GetBool("attack"));
        ZombieTests.Hit(x, s => s.freezebullet = true);
        EngineLoop.Step();
        // A freezing shot is expected to halve the head's animator speed to 0.5.
        Assert.Equal(0.5f, x.xiangrikuiheadanim.speed);
        x.HPzom = 0;
        EngineLoop.Run(0.04f);
        Assert.True(x.xiangrikuihead == null);
    }

    /// <summary>
    /// Builds a vaulter with a speed of 0.8 that drops to a walking speed of 0.3 after the jump,
    /// plus a "cgtjudge" trigger 0.8 ahead that reports back to it through father.
    /// </summary>
    static ChengGanTiao Vaulter()
    {
        var v = ZombieTests.Armoured<ChengGanTiao>();
        v.origionspeed = 0.8f; v.walkspeed = 0.3f;
        GameObject judge = Level.Child(v.gameObject, "cgtjudge", -0.8f);
        Level.Body<BoxCollider2D>(judge, "Default", 0.4f, 1, true);
        judge.AddComponent<CGTjudge>().father = v;
        return v;
    }

    [Fact]
    public void PoleVaulterJumpsTheFirstPlantUnlessItIsTall()
    {
        var v = Put<ChengGanTiao>(Vaulter().gameObject, 1, 2);
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, 0);
        // The second flower is two lane heights further left, behind the first, where the vaulter
        // lands and starts eating.
        var behind = Put<SunFlower>(Level.Sunflower(Level.Sun()), 1, -2 * Level.LaneHeight);
        Assert.True(Level.Until(() => v.hasjumped, 4));
        Assert.True(v.eatpoint.position.x < flower.GetComponent<Collider2D>().bounds.min.x); // 跳到植物后面
        Assert.Equal(0.3f, v.origionspeed);
        // The vaulter's x is read after 6 animation frames and must not change after one more,
        // which shows it has stopped to eat.
        Animations.Play(6); // 走到后面那棵, 停下来啃
        float x = v.transform.position.x;
        Animations.Play(1);
        Assert.Equal(x, v.transform.position.x);
        // The jumped flower keeps its full 300 HP; only the one behind is bitten.
        Assert.Equal(300f, flower.HP);
        Assert.True(behind.HP < 300);

        var tallnut = Level.Sunflower(Level.Sun());
        // The "highplant" tag makes the plant block the jump: hithigh is set and the vaulter stays
        // right of it.
        tallnut.tag = "highplant";
        var w = Put<ChengGanTiao>(Vaulter().gameObject, 3, 2);
        var high = Put<SunFlower>(tallnut, 3, 0);
        Assert.True(Level.Until(() => w.hasjumped, 4));
        Assert.True(w.hithigh);
        Assert.True(w.transform.position.x > high.transform.position.x); // 撞在高坚果上, 跳不过去

        // The wind is placed at x 4 - 0.8, which is where the cgtjudge child of a vaulter at x 4
        // in row 0 sits, so the wind is caught through the judge.
        Wind(new Vector3(4 - 0.8f, Level.Rows[0], 0), 0.2f, 1); // 吹到撑杆上
        var blown = Put<ChengGanTiao>(Vaulter().gameObject, 0, 4);
        EngineLoop.Run(0.1f);
        Assert.True(blown.isbeingintheair);
    }

    [Fact]
    public void CocktailBurnsThePlantsItLandsOn()
    {
        GameObject bottle = Prefab("Jiweijiu");
        Level.Rigid(bottle);
        var j = bottle.AddComponent<Jiweijiu>();
        j.firepoint = bottle;
        j.Fire = Prefab("jiweijiuhuo");
        j.Fire.AddComponent<Jiweijiuhuo>().zombieeatbullet = Bite("huo", 100, 0);
        var jw = Put<Jiweijiu>(bottle, 2, 3);
        EngineLoop.Step();
        Assert.True(jw.GetComponent<Rigidbody2D>().velocity.x < 0);
        // The bottle's lines value must stay within one step of 0 either way.
        Assert.InRange(jw.lines, -1, 1);
        // Moves the bottle onto row 2 at x 0, where the flower is placed next, so the fire lands
        // on it.
        jw.transform.position = new Vector3(0, Level.Rows[2], 0);
        var flower = Put<SunFlower>(Level.Sunflower(Level.Sun()), 2, 0);
        EngineLoop.Step();
        jw.Createfire();
        var fire = Assert.Single(All<Jiweijiuhuo>());
        fire.Createzombieeat();
        EngineLoop.Run(0.1f);
        // The flower's 300 HP minus the fire's 100 bite gives 200.
        Assert.Equal(200f, flower.HP);
        fire.Disappear();
        EngineLoop.Step();
        Assert.Empty(All<Jiweijiuhuo>());

        var pulse = Put<JiweijiuZhiwuzidan>(Shot<JiweijiuZhiwuzidan>("jiweijiuzhiwuzidan", 10, 0, b => b.gameObject.AddComponent<BoxCollider2D>()), 1, 0);
        // The pulse collider must be off at 0.3 s and back on by 0.55 s.
        EngineLoop.Run(0.3f);
        Assert.False(pulse.GetComponent<BoxCollider2D>().enabled);
        EngineLoop.Run(0.25f);
        Assert.True(pulse.GetComponent<BoxCollider2D>().enabled); // 一开一关

        // A Jingcha is put in the scene before the Juanhua, which is then given negative HP.
        new GameObject("police").AddComponent<Jingcha>();
        var roll = Put<Juanhua>(Level.Plant<Juanhua>("Juanhua", 0, 100, 0).gameObject, 4, 0);
        roll.HP = -10;
        EngineLoop.Step();
        Assert.True(roll != null); // 空的 Update: 不处理血量
    }
}
