/*
 * Tests shooters that fire along their own lane, plus a few shots placed on their own. Most tests
 * run a plant's probe step (shoottrybullet), then its firing step, as the animation events would.
 * They then check pooled bullets by count, and check exact HP, assuming 1000 unless the target was
 * given more. Pool clones are found by name, so each test expects one such pool in the scene.
 * Prefab fields are edited between placements, and only clones made afterwards see the change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 豌豆家族和一行里的射手（issue 9）
public class ShooterTests : LawnTest
{
    [Fact]
    public void PeaFamilyFiresPooledPeasOnlyAtAZombieInItsLane()
    {
        var shooter = Put<wandousheshou>(Level.Peashooter(), 2, -3);
        EngineLoop.Step();
        shooter.shoottrybullet();
        Assert.False(shooter.thereisazombie); // 这一行没有僵尸: 不开火
        Assert.True(shooter.GetComponent<Animator>().GetBool("idle"));

        // The target is in the shooter's row, three units ahead at x 3.
        var zombie = Target(2, 3);
        EngineLoop.Step();
        shooter.shoottrybullet();
        EngineLoop.Step();
        // The Step after the probe round lets the animator show the firing state.
        Assert.True(shooter.GetComponent<Animator>().GetBool("create"));
        shooter.shoottruebullet();
        EngineLoop.Run(1);
        wandoubullet pea = Assert.Single(All<wandoubullet>());
        Assert.True(pea.hitzombie);
        // One 20-damage pea: 1000 − 20 = 980.
        Assert.Equal(980f, zombie.HPzom);
        pea.Returnpool(); // 打中的动画放完
        Assert.Empty(All<wandoubullet>());

        // With the zombie gone, the next pea flies off the lawn instead of hitting.
        UnityEngine.Object.Destroy(zombie.gameObject);
        shooter.shoottruebullet();
        EngineLoop.Run(1.6f);
        Assert.Empty(All<wandoubullet>()); // 飞出草地也回池
        // The one pooled pea is the only child of the pool clone.
        Assert.Equal(1, GameObject.Find("Wandoupool(Clone)").transform.childCount);

        // 豌豆头: 从同一个池里一次打出 3 到 6 颗
        GameObject headprefab = EngineLoop.Prefab("wandoutou");
        // The head prefab gets a rigidbody and an Animator before its component is added.
        Level.Rigid(headprefab);
        headprefab.AddComponent<Animator>();
        var tou = headprefab.AddComponent<豌豆头>();
        tou.firepoint = Level.Child(headprefab, "firepoint", 0.3f).transform;
        var head = Put<豌豆头>(headprefab, 1, 0);
        EngineLoop.Step();
        head.Shootbullet();
        // Each Shootbullet fires exactly num peas from the shared pool.
        Assert.Equal(head.num, All<wandoubullet>().Length);
        Assert.InRange(head.num, 3, 6);
    }

    [Fact]
    public void PeashooterBecomesTheBigPea()
    {
        GameObject prefab = Level.Peashooter();
        var p = prefab.GetComponent<wandousheshou>();
        p.isone = true;
        p.dage = EngineLoop.Prefab("dage");
        p.levelup = EngineLoop.Prefab("levelup");
        var shooter = Put<wandousheshou>(prefab, 2, -3);
        EngineLoop.Step();
        // After placement, thistimerandom is rolled between 10 and 60.
        Assert.InRange(shooter.thistimerandom, 10, 60);
        shooter.thistimerandom = 80; // 这一次一定升级
        shooter.Bianchengdage();
        EngineLoop.Step();
        // The shooter removes itself and leaves a dage clone in its place.
        Assert.True(shooter == null);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "dage(Clone)");
        Assert.True(Playing("wandousheshoushengji"));
    }

    [Fact]
    public void RepeaterSplitsAndGatlingModes()
    {
        GameObject split = Shot<Shuangfawandou>("split");
        // The common shot splits into the split prefab both upward and downward.
        GameObject common = Shot<Shuangfawandou>("common", wire: b => { b.iscommon = true; b.upbullet = split; b.downbullet = split; });
        var repeater = Shooter<Shuangfasheshou>("Shuangfasheshou");
        // duration 0.1 is the gap between the two shots of a burst.
        repeater.onebullet = common; repeater.duration = 0.1f; repeater.isone = true;
        var r = Put<Shuangfasheshou>(repeater.gameObject, 1, -3);
        var zombie = Target(1, 4);
        EngineLoop.Step();
        r.Shoottrybullet();
        Assert.True(r.thereisazombie);
        r.Shoottruebullet();
        EngineLoop.Run(0.45f);
        Assert.Equal(4, All<Shuangfawandou>().Length); // 两颗, 各分出一颗
        // Exactly two of the four have iscommon set and a vertical velocity.
        Assert.Equal(2, All<Shuangfawandou>().Count(b => b.GetComponent<Rigidbody2D>().velocity.y != 0 && b.iscommon));
        repeater.isone = false; repeater.commonbullet = split;
        // The untiered repeater in row 3 fires split as its common shot.
        Put<Shuangfasheshou>(repeater.gameObject, 3, -3).Shoottruebullet();
        EngineLoop.Run(0.15f);
        Assert.Equal(2, All<Shuangfawandou>().Count(b => b.transform.position.y == Level.Rows[3])); // 没升级的也连发两颗普通的

        var gatling = Shooter<jiqiangshooter>("jiqiangshooter");
        // The gatling shares the peashooter's pool prefab, so wandoubullet counts include its
        // shots.
        gatling.poolprefab = Level.Peashooter().GetComponent<wandousheshou>().poolprefab;
        // A super attack fires 5 extra peas, hence the 4 + 5 check.
        gatling.supernumber = 5;
        var g = Put<jiqiangshooter>(gatling.gameObject, 2, -3);
        Target(2, 4);
        EngineLoop.Step();
        g.shoottrybullet();
        g.shoottruebullet();
        EngineLoop.Run(0.2f);
        Assert.Equal(4, All<wandoubullet>().Length); // 一次四颗
        g.startsuper();
        EngineLoop.Run(0.3f);
        Assert.False(g.cansuper);
        Assert.Equal(4 + 5, All<wandoubullet>().Length);
        Assert.Contains(All<wandoubullet>(), b => b.israndom);
        g.startsuper(); // 冷却中: 不再超级攻击
        EngineLoop.Run(3);
        // After 3 s the cooldown has passed and cansuper is back.
        Assert.True(g.cansuper);
    }

    [Fact]
    public void TorchwoodFiresPeasAndThawsFrozenOnes()
    {
        var torch = Level.Plant<TorchStump>("TorchStump", 175, 300, 7.5f);
        torch.tag = "TorchStump";
        var boxes = Enumerable.Range(0, 4).Select(_ => torch.gameObject.AddComponent<BoxCollider2D>()).ToArray();
        // coll is whichever BoxCollider2D GetComponent finds first; the four added boxes go to
        // coll1 through coll4.
        torch.coll = torch.GetComponent<BoxCollider2D>(); torch.coll1 = boxes[0]; torch.coll2 = boxes[1]; torch.coll3 = boxes[2]; torch.coll4 = boxes[3];
        foreach (var box in boxes) box.enabled = false; // 点燃后的火焰一开始不启用
        Put<TorchStump>(torch.gameObject, 2, 0);
        var zombie = Target(2, 3);
        // firenumber -1 marks a frozen pea.
        GameObject frozen = Shot<Shuangfawandou>("frozen", wire: b => b.firenumber = -1);
        EngineLoop.Step();
        Put<Shuangfawandou>(frozen, 2, -1);
        EngineLoop.Run(0.2f);
        Shuangfawandou ice = Assert.Single(All<Shuangfawandou>());
        // Passing the torch raises it from -1 to 0 and clears the freeze.
        Assert.Equal(0, ice.firenumber);
        Assert.False(ice.freezebullet);
        Assert.False(ice.GetComponent<Animator>().GetBool("freeze"));
        EngineLoop.Run(0.4f);
        // A plain pea of 20: 1000 − 20 = 980.
        Assert.Equal(980f, zombie.HPzom);

        var shooter = Put<wandousheshou>(Level.Peashooter(), 2, -2);
        EngineLoop.Step();
        shooter.shoottruebullet();
        EngineLoop.Run(0.8f);
        wandoubullet pea = Assert.Single(All<wandoubullet>());
        Assert.Equal(1, pea.firenumber);
        Assert.Equal(980f - 40, zombie.HPzom); // 火豌豆: 20 × (1 + 1)
        pea.Returnpool();
        shooter.poolscp.Createwandou(new Vector3(1, Level.Rows[2], 0), false); // 池里再用的豌豆, 没过火炬
        EngineLoop.Run(0.5f);
        // A pooled pea that did not pass the torch does plain damage: 940 − 20 = 920.
        Assert.Equal(940f - 20, zombie.HPzom);
        shooter.shoottruebullet();
        EngineLoop.Run(0.3f);
        wandoubullet fire = All<wandoubullet>().Single(b => b.firenumber == 1);
        Assert.True(fire.unfreezebullet);
        EngineLoop.Step();
        Assert.True(fire.unfreezebullet); // 过了火炬就一直是火豌豆
    }

    [Fact]
    public void OtherLaneShootersFireTheirOwnShots()
    {
        var zombie = Target(2, 3, 5000);
        var snow = Shooter<Hanbingsheshou>("Hanbingsheshou");
        // The snow pea slows and does 20: 5000 − 20 = 4980.
        snow.trueBulletPrefab = Shot<Hanbingsheshoubullet>("snowpea", wire: b => b.freezebullet = true);
        var s = Put<Hanbingsheshou>(snow.gameObject, 2, -3);
        EngineLoop.Step();
        s.shoottrybullet();
        s.shoottruebullet();
        EngineLoop.Run(1);
        Assert.True(zombie.isslowed);
        Assert.Equal(4980f, zombie.HPzom);

        var peanut = Shooter<Huashengsheshou>("Huashengsheshou");
        peanut.onebullet = Shot<Huashengbullet>("peanut", 30, wire: b => b.gameObject.AddComponent<BoxCollider2D>().isTrigger = true);
        peanut.throwpoint = peanut.firepoint; peanut.isone = true; peanut.isspecial = true;
        var pn = Put<Huashengsheshou>(peanut.gameObject, 2, -3);
        EngineLoop.Step();
        // The peanut is thrown down from the same point it fires from.
        pn.Shootdownbullet();
        EngineLoop.Run(1);
        Huashengbullet nut = Assert.Single(All<Huashengbullet>());
        Assert.Equal(Vector2.zero, nut.GetComponent<Rigidbody2D>().velocity); // 打中就停下
        // One 30-damage peanut: 4980 − 30 = 4950.
        Assert.Equal(4950f, zombie.HPzom);

        var youzi = Shooter<Chongnengyouzi>("Chongnengyouzi");
        youzi.Front = youzi.Back = youzi.youzi = Level.Art(Level.Child(youzi.gameObject, "art"), "youzi");
        // twoposs 0 and 1 let the two prefabs be told apart by issuper on the live bullets.
        youzi.twobullet = Shot<Chongnengyouzibullet>("youzibullet", 100, wire: b => { b.istwo = true; b.twoposs = 0; });
        youzi.superbullet = Shot<Chongnengyouzibullet>("superyouzi", 100, wire: b => { b.istwo = true; b.twoposs = 1; });
        youzi.istwo = true;
        var y = Put<Chongnengyouzi>(youzi.gameObject, 2, -3);
        EngineLoop.Step();
        y.shoottrybullet();
        y.shoottruebullet(); // 二型第一发是超级子弹
        y.shoottruebullet();
        EngineLoop.Step();
        Chongnengyouzibullet super = Assert.Single(All<Chongnengyouzibullet>(), b => b.issuper);
        Assert.Equal("Superjitui", super.tag);
        // The superyouzi prefab was given 100, yet 20 is expected on the live super bullet.
        Assert.True(super.cangothroughzom && super.damage == 20);
        EngineLoop.Run(1);
        // Some ordinary bullet must be moving at exactly 0.8 along x.
        Assert.Contains(All<Chongnengyouzibullet>(), b => !b.issuper && b.GetComponent<Rigidbody2D>().velocity.x == 0.8f);
        Assert.True(zombie.isbeingintheair); // 超级子弹把僵尸顶飞

        // Range 2 reaches near at x -0.4 from the plant at x -1.
        var sprout = Shooter<Douya>("Douya", 2);
        sprout.onebullet = Shot<trueBullet>("douyaci", 30, 0);
        var d = Put<Douya>(sprout.gameObject, 0, -1);
        var near = Target(0, -0.4f);
        EngineLoop.Step();
        d.shoottrybullet();
        EngineLoop.Step();
        Assert.True(d.GetComponent<Animator>().GetBool("haszom"));
        d.Createdamage();
        EngineLoop.Step();
        // One 30-damage hit: 1000 − 30 = 970.
        Assert.Equal(970f, near.HPzom);
    }

    [Fact]
    public void MissileEliAndFreezingShots()
    {
        var zombie = Target(1, 3, 5000);
        var radish = Shooter<Daodanluobo>("Daodanluobo");
        GameObject boom = EngineLoop.Prefab("boom");
        // The missile does 200 damage and spawns boom when it blows up.
        radish.bullet = Shot<DaodanluoboDaodan>("daodan", 200, 6, b => { b.boom = boom; b.gameObject.AddComponent<BoxCollider2D>(); });
        radish.virtualbullet = Level.Art(Level.Child(radish.gameObject, "virtual"), "daodan");
        radish.fashedaodan = Level.Child(radish.gameObject, "fashe");
        var r = Put<Daodanluobo>(radish.gameObject, 1, -3);
        EngineLoop.Step();
        Assert.Equal(GameObject.Find("leftmax").transform.position.x, r.firepoint.position.x); // 从最左边发射
        r.shoottrybullet();
        Assert.True(r.thereisazombie);
        r.Shoottruebullet();
        EngineLoop.Step();
        DaodanluoboDaodan missile = Assert.Single(All<DaodanluoboDaodan>());
        // StartMove is called by hand before the missile flies.
        missile.StartMove();
        EngineLoop.Run(3);
        // 5000 − 200 = 4800.
        Assert.Equal(4800f, zombie.HPzom);
        Assert.True(missile == null);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "boom(Clone)"); // 飞过草地尽头就爆炸

        var eli = Shooter<Eli>("Eli");
        eli.bullet = Shot<Elibullet>("elibullet", 40, wire: b => b.gameObject.AddComponent<BoxCollider2D>());
        eli.twochufa = Shot<Elichufa>("elichufa", 100, wire: b => { b.mode = 1; b.gameObject.AddComponent<BoxCollider2D>(); });
        var e = Put<Eli>(eli.gameObject, 1, -2);
        EngineLoop.Step();
        e.Shoottruebullet();
        EngineLoop.Run(1);
        Assert.Empty(All<Elibullet>());
        // One 40-damage shot from Eli: 4800 − 40 = 4760.
        Assert.Equal(4760f, zombie.HPzom);
        e.HP = 100; // 快被吃掉时冲出去
        EngineLoop.Run(0.1f);
        Assert.True(e == null);
        // Level.Until waits up to 5 s for the charge to reach mode 4.
        Assert.True(Level.Until(() => All<Elichufa>().FirstOrDefault()?.mode == 4, 5)); // 冲过尽头从左边再来

        // The ice shot does 10 damage; both of its colliders are added disabled.
        var ice = Put<onebullet>(Shot<onebullet>("binglongcao", 10, wire: b => { b.gameObject.AddComponent<BoxCollider2D>().enabled = false; b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false; }), 1, 3);
        EngineLoop.Run(0.1f);
        Assert.True(zombie.isfreezed);
        // The freeze is ended before the butter shot is placed.
        ice.binglongcaofinishattack();
        var corn = Put<Yumitoushoubullet>(Shot<Yumitoushoubullet>("butter", 40, wire: b => b.canbutter = true), 1, 3);
        EngineLoop.Run(0.1f);
        Assert.True(zombie.isbeingbutter);
    }

    [Fact]
    public void ScaredyShroomHidesAndTheFumeHitsAllInReach()
    {
        var shroom = Shooter<danxiaogu>("danxiaogu");
        shroom.trueBulletPrefab = Shot<danxiaogutruebullet>("shroombullet");
        // nine 3.5 is the distance within which the shroom hides.
        shroom.nine = 3.5f;
        shroom.tag = "AfraidMushroom";
        var d = Put<danxiaogu>(shroom.gameObject, 2, -3);
        var dog = Level.Plant<Dandagu>("Dandagu", 100, 300, 7.5f);
        dog.firepoint = Level.Child(dog.gameObject, "firepoint").transform;
        dog.bullet = Shot<Dandagubullet>("roar", 0);
        // The Dandagu stands one grid step left of the shroom, in the same row.
        var dg = Put<Dandagu>(dog.gameObject, 2, -3 - 1.29f);
        EngineLoop.Step();
        d.checkdownandup();
        // With no zombie near, the shroom stays up.
        Assert.False(d.ninemutiplynine);
        var far = Target(2, 3);
        EngineLoop.Step();
        d.shoottrybullet();
        d.shoottruebullet();
        EngineLoop.Run(1);
        // far is beyond reach for hiding, so it is shot for 20: 980.
        Assert.Equal(980f, far.HPzom);

        // near, in the next row at x -2, falls within 3.5 of the shroom.
        var near = Target(1, -2);
        EngineLoop.Step();
        d.checkdownandup();
        Assert.True(d.ninemutiplynine);
        Assert.True(d.GetComponent<Animator>().GetBool("down")); // 僵尸靠近就缩下去
        dg.Checkwolf();
        Assert.True(dg.GetComponent<Animator>().GetBool("attack")); // 胆大菇吼一声
        dg.Shootjitui();
        // The roar makes the shroom count one sit-down.
        Assert.Equal(1, d.sitdowntimes);
        UnityEngine.Object.Destroy(near.gameObject);
        EngineLoop.Step();
        // Once near is gone, the check runs again before readytoup raises the shroom.
        d.checkdownandup();
        d.readytoup();
        Assert.True(d.GetComponent<Animator>().GetBool("isupping"));

        var fume = Shooter<Dapengu>("Dapengu", 5);
        GameObject cloud = Shot<trueBullet>("fume", 20, 0, b => b.cangothroughzom = true);
        cloud.GetComponent<CircleCollider2D>().enabled = false;
        // The box spans 5 units ahead of its origin, with offset 2.5, and passes through zombies.
        var box = cloud.AddComponent<BoxCollider2D>(); box.size = new Vector2(5, 0.5f); box.offset = new Vector2(2.5f, 0); box.isTrigger = true;
        fume.attack = cloud;
        var f = Put<Dapengu>(fume.gameObject, 3, -3);
        var z1 = Target(3, -1); var z2 = Target(3, 1); var z3 = Target(3, 4);
        EngineLoop.Step();
        Assert.True(f.thereisazombie);
        f.shoottruebullet();
        EngineLoop.Run(0.1f);
        // z1 and z2 at x -1 and 1 each take 20, while z3 at x 4 lies beyond the fume's reach.
        Assert.Equal((980f, 980f, 1000f), (z1.HPzom, z2.HPzom, z3.HPzom));
        var big = Shooter<Dapengu>("Dapengutwo", 11);
        big.istwo = true; big.attonebullet = cloud;
        big.onefirepoint = Level.Child(big.gameObject, "onefirepoint", 0.4f, 0).transform;
        // The tier-two check point is 5.5 units ahead of the plant.
        big.onecheckpoint = Level.Child(big.gameObject, "onecheckpoint", 5.5f, 0).transform;
        var b2 = Put<Dapengu>(big.gameObject, 4, -4);
        Target(4, 4);
        EngineLoop.Step();
        Assert.True(b2.thereisazombie); // 二级的检测框在自己的检测点上
        GameObject stand = EngineLoop.Prefab("dapengutishen");
        var ts = stand.AddComponent<dapengutishen>();
        ts.push = Shot<PushBullet>("dapengupush", 0, 5, pb => pb.canjitui = true);
        ts.pushpoint = stand.transform;
        var d2 = Put<dapengutishen>(stand, 3, -3);
        d2.CreatePush();
        d2.disappear();
        EngineLoop.Step();
        Assert.True(d2 == null);
        Assert.Single(All<PushBullet>()); // 替身放出推动子弹
    }

    [Fact]
    public void ProbeShotsTellTheirPlantAndBulletsLeave()
    {
        GameObject probe = EngineLoop.Prefab("probe");
        Level.Body<CircleCollider2D>(probe, "Default", 0.2f, 0.2f, true);
        Level.Rigid(probe);
        probe.AddComponent<wantoutrybullet>();
        var p = Put<wantoutrybullet>(probe, 0, -3);
        Target(0, 3);
        EngineLoop.Step();
        // A probe placed on its own sets its own velocity of 20 along x.
        Assert.Equal(20f, p.GetComponent<Rigidbody2D>().velocity.x);
        EngineLoop.Run(0.5f);
        Assert.True(p.hitzombie);

        var lab = Put<实验场景子弹>(Shot<实验场景子弹>("lab", 0, 0, b => { b.lastingtime = 1; b.gameObject.AddComponent<BoxCollider2D>(); }), 4, -3);
        EngineLoop.Run(1.1f);
        // lastingtime 1 and a 1.1 s run: the lab bullet must be gone.
        Assert.True(lab == null); // 过了 lastingtime 就消失
    }
}
