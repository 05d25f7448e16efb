/*
 * Tests shooters that find zombies before firing. Most first send an inactive probe built by Probe
 * or a helper, then check a flag or position the probe reported. Only after that do they fire the
 * real shot and assert exact HP losses. Worked numbers in the asserts assume targets start at 1000
 * HP unless a third argument is given, as in Target(2, 0, 500). Several tests call the plant's
 * animation-event methods directly, in a fixed order, instead of waiting for animations. Pools and
 * effects are located by their instantiated "(Clone)" names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 其他射手: 1437, 猫薇草, 光棱塔, 开心果, 忍者茄子, 闪电蓝莓, 雷龙草和冰龙草（issue 10）;
// 绵小雪, 魔术菇, 七柳水仙花, 竹笋; 冷冻菇, 冰冻生菜; 猴面兰, 浪客竹, 火蘑菇的子弹（issue 20）
public class OtherShooterTests : LawnTest
{
    /// <summary>
    /// Makes a probe as an inactive child of the plant prefab, with a trigger circle on the Default
    /// layer and a rigidbody. Only Trybulletof1437 and Renzheqiezitry have vx and vy, so other
    /// probe types ignore the two speeds.
    /// </summary>
    static GameObject Probe<T>(GameObject parent, string name, float vx, float vy) where T : MonoBehaviour
    {
        GameObject go = Level.Child(parent, name, 0.3f, 0);
        Level.Body<CircleCollider2D>(go, "Default", 0.2f, 0.2f, true);
        Level.Rigid(go);
        go.AddComponent<T>();
        if (go.GetComponent<Trybulletof1437>() is Trybulletof1437 t) { t.vx = vx; t.vy = vy; }
        if (go.GetComponent<Renzheqiezitry>() is Renzheqiezitry r) { r.vx = vx; r.vy = vy; }
        // Left inactive so the probe does nothing until the plant's own code turns it on.
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void Pellets1437GoFiveWaysAndComeBack()
    {
        var p = Level.Plant<_1437>("1437", 150, 300, 7.5f);
        p.firepoint = Level.Child(p.gameObject, "firepoint", 0.3f).transform;
        // Five firing directions, each of length 10: for example (8, 6) gives √(64 + 36) = 10, so
        // every probe flies at the same speed.
        float[,] ways = { { 8, 6 }, { 0, 10 }, { -10, 0 }, { 0, -10 }, { 8, -6 } };
        // Index i in the array matches row i of ways, so probe "try0" flies along (8, 6) and
        // "try4" along (8, -6).
        p.trybulletsof1437 = Enumerable.Range(0, 5).Select(i => Probe<Trybulletof1437>(p.gameObject, "try" + i, ways[i, 0], ways[i, 1])).ToArray();
        p.trybulscp = new Trybulletof1437[5];
        GameObject pool = EngineLoop.Prefab("1437pool");
        var pp = pool.AddComponent<_1437Pool>();
        // All three pellet kinds share one prefab with 20 damage, so the HP checks below hold
        // whichever kind the pool hands out.
        pp._1437bullet = pp._1437onebullet = pp._1437twobullet = Shot<bullet1437>("pellet", 20, 0, b => b.randomnumber = 1000);
        pp._1437bling = EngineLoop.Prefab("bling"); pp._1437bling.AddComponent<blingof1437>();
        p.poolprefab = pool;
        var plant = Put<_1437>(p.gameObject, 2, -2);
        // The 0.3 s run lets the placed plant finish its setup before the probes are fired by
        // hand.
        EngineLoop.Run(0.3f);
        plant.shoottrybullet();
        EngineLoop.Run(0.5f);
        // With no zombie on the field, no probe reports a hit, so the real volley must not be
        // armed.
        Assert.False(plant.checkhit); // 周围没有僵尸

        var right = Target(3, 0, 1000); var up = Target(0, -1.9f, 1000);
        // One Step lets the two new targets exist in physics before the next probe round.
        EngineLoop.Step();
        plant.shoottrybullet();
        EngineLoop.Run(0.5f);
        Assert.True(plant.checkhit);
        plant.shoottruebullet();
        EngineLoop.Run(1.2f);
        // The up target takes exactly one 20-damage pellet, and the right one at least one.
        Assert.Equal(980f, up.HPzom);
        Assert.True(right.HPzom <= 980f);
        Assert.True(All<blingof1437>().Length >= 2); // 打中的地方闪一下
        EngineLoop.Run(3);
        Assert.Empty(All<bullet1437>()); // 出界就回池
        // GameObject.Find returns the first match, so this count needs exactly one
        // "1437pool(Clone)" in the scene.
        Assert.Equal(5 + 2, GameObject.Find("1437pool(Clone)").transform.childCount);
    }

    [Fact]
    public void FinalSpikeNeverPicksAKindPastItsArrays()
    {
        GameObject final = EngineLoop.Prefab("maoweicaozuizhong");
        var fz = final.AddComponent<Maoweicaozuizhong>();
        fz.imageobj = Level.Child(final, "image");
        fz.sprite = Level.Art(fz.imageobj, "final");
        // Three kinds, matching the three-element arrays set on the next two lines.
        fz.cumulativeProbabilities = new[] { 0.7f, 0.2f, 0.1f }; // 第一次 OnEnable 在 Start 算好累计概率之前
        fz.modesprite = new[] { new Sprite("a"), new Sprite("b"), new Sprite("c") };
        // One shared all-false array serves all seven flags, so no special effect runs while the
        // modes are rolled.
        fz.slowbullet = fz.freezebullet = fz.unfreezebullet = fz.xuanyunbullet = fz.jituibullet = fz.huangyoubullet = fz.chuantoubullet = new bool[3];
        // Forty fresh placements, each rolling a mode; every roll must index within the
        // three-element arrays.
        for (int i = 0; i < 40; i++) Assert.InRange(Put<Maoweicaozuizhong>(final, 2, 0).mode, 0, 2);
    }

    [Fact]
    public void CattailSpikesChaseTheLeftmostZombie()
    {
        GameObject pool = EngineLoop.Prefab("MaoweicaoPool");
        var mp = pool.AddComponent<MaoweicaoPool>();
        mp.zombieLayerMask = Level.Mask("zombies");
        GameObject spike = EngineLoop.Prefab("maoweicaobullet");
        Level.Art(spike, "spike");
        var cb = spike.AddComponent<MaoweicaoCommomBullet>();
        cb.modesprite = new[] { new Sprite("0"), new Sprite("1"), new Sprite("2") };
        mp.Maoweicaobullet = spike;
        GameObject final = EngineLoop.Prefab("maoweicaozuizhong");
        var fz = final.AddComponent<Maoweicaozuizhong>();
        fz.imageobj = Level.Child(final, "image");
        fz.sprite = Level.Art(fz.imageobj, "final");
        // Two kinds here, sized to match damage, modesprite, modeaoe and every flag array below.
        fz.cumulativeProbabilities = new float[] { 1, 1 };
        fz.modesprite = new[] { new Sprite("a"), new Sprite("b") };
        fz.damage = new float[] { 100, 300 };
        // slowbullet is true for both kinds, which is what makes the isslowed check later hold
        // whichever kind is rolled.
        fz.rotationbullet = new bool[2]; fz.slowbullet = new[] { true, true }; fz.freezebullet = new bool[2]; fz.unfreezebullet = new bool[2];
        fz.xuanyunbullet = new bool[2]; fz.jituibullet = new bool[2]; fz.huangyoubullet = new bool[2]; fz.chuantoubullet = new bool[2];
        GameObject aoe = EngineLoop.Prefab("maoweicaoaoe");
        aoe.AddComponent<Rigidbody2D>();
        var ma = aoe.AddComponent<MaoweicaoAoe>();
        ma.Aoes = new[] { EngineLoop.Prefab("aoepiece") }; ma.aoepoints = new[] { aoe.transform };
        fz.modeaoe = new[] { aoe, aoe }; fz.truechuantoubullet = new GameObject[2];
        mp.Maoweicaoonebullet = final;
        var cat = Level.Plant<Maoweicao>("Maoweicao", 225, 300, 7.5f);
        cat.poolprefab = pool;
        cat.firepoint = Level.Child(cat.gameObject, "firepoint").transform;
        var c = Put<Maoweicao>(cat.gameObject, 4, -4);
        EngineLoop.Run(0.2f);
        // Without any zombie the probe round must leave the attack flag off.
        c.Shoottrybullet();
        Assert.False(c.GetComponent<Animator>().GetBool("attack")); // 场上没有僵尸

        // far sits in row 0 at x 4 and left in row 3 at x 1; the plant is in row 4, so neither is
        // in its lane.
        var far = Target(0, 4); var left = Target(3, 1);
        EngineLoop.Run(0.2f);
        c.Shoottrybullet();
        Assert.Same(left.gameObject, c.LeftMaxZombie);
        // The ordinary spike takes the leftmost zombie found by the probe round as its target.
        c.Shootonetruebullet();
        EngineLoop.Run(2);
        Assert.True(left.HPzom <= 980f && far.HPzom == 1000f); // 追的是最左边的僵尸, 别的行也追得到

        c.isone = true;
        // With isone set the shot becomes the final spike, whose damage[0] of 100 brings left from
        // at most 980 to at most 880.
        c.Shootonetruebullet();
        EngineLoop.Run(2);
        Assert.True(left.HPzom <= 880f);
        Assert.True(left.isslowed);
        // The modeaoe prefab spawns its Aoes piece on hit, found by clone name.
        Assert.NotNull(UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == "aoepiece(Clone)"));
        // Piercing is switched on by editing the prefab component, so only spikes made after this
        // point see it.
        fz.chuantoubullet = new[] { true, true }; fz.truechuantoubullet = new[] { aoe, aoe };
        c.Shootonetruebullet();
        c.Shootonetruebullet(); // 第二颗是新做的: OnEnable 在 Start 之前, 穿透的命中只排一次, 只回池一次
        EngineLoop.Run(0.5f);
        GameObject attach = EngineLoop.Prefab("aoeattach");
        var at = attach.AddComponent<MaoweicaoAoeAttach>();
        at.Aoes = new[] { EngineLoop.Prefab("attachpiece") }; at.aoepoints = new[] { attach.transform }; at.aoeaudio = new AudioClip("boom", 1);
        // The AudioSource is added to the prefab before placing, so the placed clone has one to
        // play aoeaudio on.
        var att = Put<MaoweicaoAoeAttach>(attach.AddComponent<AudioSource>().gameObject, 0, 0);
        // One Step is enough for the attach to spawn its piece and start the sound.
        EngineLoop.Step();
        Assert.True(att.GetComponent<AudioSource>().isPlaying); // 黏着的爆炸: 生成并出声
        Assert.NotNull(UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == "attachpiece(Clone)"));
    }

    [Fact]
    public void PrismBeamChainsFromTowerToTower()
    {
        // Builds a new, fully wired tower each call, so two calls give two independent prefabs.
        // The 8 beams and 12 links are created inactive and match the lengths of GLTinPos and
        // usedConcatenation. The tag is set so towers can find each other.
        Guanglengta Tower()
        {
            var t = Shooter<Guanglengta>("Guanglengta", 8, 1.2f);
            t.tag = "Guanglengta";
            t.gameObject.AddComponent<AudioSource>();
            t.radious = 0.3f; t.canConnectnum = 2;
            t.Guanglengtaleidian = Enumerable.Range(0, 8).Select(i =>
            {
                GameObject beam = Level.Child(t.gameObject, "leidian" + i);
                var b = beam.AddComponent<Guanglengtabullet>();
                // Every beam fires from its tower's checkpoint, with oridamage 10 and mutiptimes
                // 2, the factors in the damage check below.
                b.firepoint = t.checkpoint; b.oridamage = 10; b.mutiptimes = 2;
                beam.SetActive(false);
                return beam;
            }).ToArray();
            t.Concatenations = Enumerable.Range(0, 12).Select(i => { var g = Level.Child(t.gameObject, "link" + i); g.SetActive(false); return g; }).ToArray();
            t.firstLevelUsed = new bool[3]; t.usedConcatenation = new bool[12]; t.GLTinPos = new bool[8];
            return t;
        }
        var back = Put<Guanglengta>(Tower().gameObject, 2, -4);
        // front is one grid step (1.29) to the right of back, in the same row, so it can link to
        // it.
        var front = Put<Guanglengta>(Tower().gameObject, 2, -4 + 1.29f);
        // Three zombies in row 2 at x 0, 2 and 3; only two may be chained.
        var a = Target(2, 0); var b = Target(2, 2); var c = Target(2, 3);
        EngineLoop.Step();
        front.Shoottrybullet();
        Assert.True(front.thereisazombie);
        // SetConcatenation runs after the probe round and before CreateDamage; CreateDamage reads
        // the link it sets.
        front.SetConcatenation();
        // Index 6 and link 10 are the slots the code uses for a tower sitting directly behind.
        Assert.True(front.GLTinPos[6] && front.Concatenations[10].activeSelf); // 和后面那座连起来
        front.CreateDamage();
        Assert.Equal(2, front.ConcatenationLength);
        Assert.Equal(2, front.zombiesInAreaNum); // 最多连两只
        var beam = front.Guanglengtaleidian[0].GetComponent<Guanglengtabullet>();
        // With ConcatenationLength 2 the product is 10 × 2 × 2² = 80, which is the 1000 → 920 drop
        // checked below.
        Assert.Equal(10 * 2 * 4f, beam.damage); // oridamage × 连接数 × 2^链长
        // Only the first two beams fire, matching zombiesInAreaNum of 2, so c at x 3 keeps its
        // 1000 HP.
        foreach (var l in front.Guanglengtaleidian.Take(2)) l.GetComponent<Guanglengtabullet>().Damagezombies();
        Assert.Equal((920f, 920f, 1000f), (a.HPzom, b.HPzom, c.HPzom));
        Assert.Equal(2, a.diekind); // 闪电伤害
        // The beam is switched off before the reset, and ResetEvertThing must then leave every
        // link slot free.
        beam.Setactivefalse();
        front.ResetEvertThing();
        Assert.DoesNotContain(front.usedConcatenation, u => u);
    }

    /// <summary>
    /// Pistachio prefab with a probe whose father points back at the plant, so the probe can report
    /// where it stopped.
    /// </summary>
    static Kaixinguo Pistachio()
    {
        var k = Level.Plant<Kaixinguo>("Kaixinguo", 150, 300, 7.5f);
        k.firepoint = Level.Child(k.gameObject, "firepoint", 0.3f).transform;
        k.kxgtrybullet = Probe<Kaixinguotrybullet>(k.gameObject, "kxgtry", 20, 0);
        k.kxgtrybullet.GetComponent<Kaixinguotrybullet>().father = k;
        return k;
    }

    /// <summary>
    /// Ninja prefab with its probe; the AudioSource is added because the plant plays sound when it
    /// attacks.
    /// </summary>
    static Renzheqiezi Ninja()
    {
        var n = Level.Plant<Renzheqiezi>("Renzheqiezi", 150, 300, 7.5f);
        n.firepoint = Level.Child(n.gameObject, "firepoint", 0.3f).transform;
        n.trybullet = Probe<Renzheqiezitry>(n.gameObject, "try", 20, 0);
        n.gameObject.AddComponent<AudioSource>();
        return n;
    }

    [Fact]
    public void PistachioAndNinjaProbesFindTheirZombie()
    {
        var k = Pistachio();
        // The shell has 100 damage and flies for 0.5 s, hence 900 HP after the 0.6 s run below.
        k.commonbullet = Shot<Kaixinguobullet>("kaixinguoke", 100, 0, b => b.flytime = 0.5f);
        var pistachio = Put<Kaixinguo>(k.gameObject, 1, -4);
        var z = Target(1, 1);
        EngineLoop.Run(0.3f);
        Assert.True(pistachio.hasbullet);
        pistachio.Shoottrybullet();
        EngineLoop.Run(0.4f);
        // destination holds the x where the probe met z, which was placed at x 1.
        Assert.InRange(pistachio.destination, 0.9f, 1.1f); // 探到僵尸的位置
        // The mouse is moved onto the plant's screen position and held for one Step, then released
        // so later steps do not click again.
        EngineLoop.SetMouse(Camera.main.WorldToScreenPoint(pistachio.transform.position));
        EngineLoop.SetMouseButton(0, true);
        EngineLoop.Step();
        EngineLoop.SetMouseButton(0, false);
        Assert.True(pistachio.GetComponent<Animator>().GetBool("attack")); // 点它才发射
        pistachio.Shoottruebullet();
        EngineLoop.Run(0.6f);
        Assert.Equal(900f, z.HPzom);
        Assert.Empty(All<Kaixinguobullet>());

        var n = Ninja();
        // The throwing star gets an extra BoxCollider2D that starts disabled; only its count and
        // path are checked, not damage.
        n.twobullet = Shot<Renzheqiezifeibiao>("feibiao", 50, 0, b => b.gameObject.AddComponent<BoxCollider2D>().enabled = false);
        var ninja = Put<Renzheqiezi>(n.gameObject, 3, -4);
        var z2 = Target(3, 0);
        EngineLoop.Run(0.1f);
        ninja.Changetoattack();
        // Changetoattack before the probe has hit leaves the attack flag off.
        Assert.False(ninja.GetComponent<Animator>().GetBool("attack")); // 探测弹还没打中
        ninja.Shoottrybullet();
        EngineLoop.Run(0.4f);
        Assert.True(ninja.tryhit);
        // Once tryhit is set, the same call turns the attack on.
        ninja.Changetoattack();
        Assert.True(ninja.GetComponent<Animator>().GetBool("attack"));
        ninja.Shoottruebullet();
        Assert.Single(All<Renzheqiezifeibiao>());
        Assert.InRange(ninja.trypossition.x, -0.5f, 0.1f); // 探测弹停在僵尸那里
        // rotationposs.x is the midpoint of the firepoint's x and the probe's stop x, to 3
        // decimals; for example, a firepoint at -3.7 and a probe at 0 give -1.85.
        Assert.Equal((ninja.firepoint.position.x + ninja.trypossition.x) / 2, All<Renzheqiezifeibiao>()[0].rotationposs.x, 3); // 飞镖绕过去
    }

    [Fact]
    public void ProbesSwitchedOnAtPlantingFindAZombieAlreadyThere()
    {
        // Both zombies are placed before the plants and sit at x -3.6, close to plants at x -4, so
        // the probes meet them almost at once.
        var z = Target(1, -3.6f); Target(3, -3.6f);
        var pistachio = Put<Kaixinguo>(Pistachio().gameObject, 1, -4);
        var ninja = Put<Renzheqiezi>(Ninja().gameObject, 3, -4);
        EngineLoop.Run(0.1f);
        // Probes launched when the plants are placed must already report a result within 0.1 s;
        // destination matches the zombie's exact x.
        Assert.Equal(z.transform.position.x, pistachio.destination);
        Assert.True(ninja.tryhit);
    }

    [Fact]
    public void BlueberryStrikesARandomZombie()
    {
        var s = Level.Plant<Shandianlanmei>("Shandianlanmei", 175, 300, 7.5f);
        // The lightning starts one unit above the plant.
        s.Firepoint = Level.Child(s.gameObject, "firepoint", 0, 1).transform;
        GameObject spark = EngineLoop.Prefab("lightning");
        // The big lightning lasts 0.5 s, so it must be gone 0.6 s after it appears.
        GameObject big = Shot<ShandianlanmeiDashandian>("dashandian", 500, 0, d => d.lastingtime = 0.5f);
        s.Shandian = Shot<Shandianlanmeibullet>("shandian", 0, 10, b => { b.Lightning = spark; b.biglightning = big; });
        var berry = Put<Shandianlanmei>(s.gameObject, 2, -4);
        EngineLoop.Step();
        berry.Gototrueattack();
        Assert.False(berry.GetComponent<Animator>().GetBool("trueattack")); // 场上没僵尸: 不放电
        berry.Shoottruebullet();
        // With no zombie on the field, firing produces no bolt at all.
        Assert.Empty(All<Shandianlanmeibullet>());

        // Two 500-HP targets in different rows; the bolt may pick either.
        var a = Target(1, 0, 500); var b = Target(3, 2, 500);
        EngineLoop.Step();
        berry.istwo = true;
        berry.Gototrueattack();
        berry.Shoottruebullet();
        var bolt = Assert.Single(All<Shandianlanmeibullet>());
        // Three strikes, set on the live bolt before it acts.
        bolt.attacktimes = 3;
        AllZombies target = bolt.thiszombie;
        Assert.Contains(target, new AllZombies[] { a, b });
        EngineLoop.Run(3.5f);
        // More than 200 lost means more than one strike landed.
        Assert.True(target.HPzom < 500 - 200); // 二阶: 打了不止一下
        Assert.Equal(2, target.diekind);
        // The bolt may already have removed itself; in that case the big lightning is created
        // directly so its lifetime is still checked.
        if (bolt != null) bolt.CreateBigLightning();
        else UnityEngine.Object.Instantiate(big);
        EngineLoop.Step();
        Assert.Single(All<ShandianlanmeiDashandian>());
        EngineLoop.Run(0.6f);
        Assert.Empty(All<ShandianlanmeiDashandian>()); // 大闪电一会儿就消失
    }

    [Fact]
    public void DragonGrassesBreatheAndFly()
    {
        var thunder = Shooter<Leilongcao>("Leilongcao");
        // One 60-damage prefab serves both tiers, so a single hit takes the 2000-HP target to
        // 1940.
        thunder.onebullet = thunder.twobullet = Shot<Leilongcaobullet>("leilongbullet", 60, 8);
        thunder.feilongpoint = thunder.firepoint;
        // lastingtime 30 keeps the flying dragon alive through the 2 s run; its collider is added
        // disabled.
        thunder.feilongbullet = Shot<LeilongcaoFeilongzaitian>("feilong", 40, 0, f => { f.gameObject.AddComponent<BoxCollider2D>().enabled = false; f.lastingtime = 30; });
        var l = Put<Leilongcao>(thunder.gameObject, 1, -4);
        var z = Target(1, 0, 2000);
        EngineLoop.Step();
        l.Shoottrybullet();
        Assert.True(l.GetComponent<Animator>().GetBool("attack"));
        l.Shoottruebullet();
        EngineLoop.Run(1);
        Assert.Equal(1940f, z.HPzom);
        Assert.True(All<Leilongcaobullet>()[0].GetComponent<Animator>().GetBool("hit"));

        l.Shootfeilong();
        EngineLoop.Step();
        var dragon = Assert.Single(All<LeilongcaoFeilongzaitian>());
        dragon.Setspeed(); // 飞龙在天: 横着飞过去, 出界再从别处飞回来
        EngineLoop.Run(2);
        Assert.True(dragon.presentGoTimes >= 1);
        // After at least one pass, the dragon's animator must have played state "2".
        Assert.Equal("2", dragon.GetComponent<Animator>().playedState);
        Assert.True(z.HPzom < 1940f);

        var ice = Level.Plant<binglongcao>("binglongcao", 175, 300, 7.5f);
        // The breath starts two units ahead of the plant, and length 4 by wide 0.5 is the area it
        // checks.
        ice.firepoint = Level.Child(ice.gameObject, "firepoint", 2, 0).transform;
        ice.length = 4; ice.wide = 0.5f;
        ice.zombies = Level.Mask("zombies");
        // Both colliders are added disabled.
        ice.bullet = Shot<binglongcaotruebullet>("binglong", 10, 0, b => { b.gameObject.AddComponent<BoxCollider2D>().enabled = false; b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false; });
        var bl = Put<binglongcao>(ice.gameObject, 3, -2);
        var z2 = Target(3, 0);
        EngineLoop.Step();
        bl.Shoottrybullet();
        Assert.True(bl.GetComponent<Animator>().GetBool("attack"));
        bl.Shoottruebullet();
        EngineLoop.Run(0.1f);
        Assert.True(z2.isslowed); // 冰息减速
        // The breath is finished and the plant's attack ended before the try-bullet is placed on
        // its own.
        All<binglongcaotruebullet>()[0].binglongcaofinishattack();
        bl.Endattack();
        GameObject trying = EngineLoop.Prefab("binglongtry");
        Level.Body<CircleCollider2D>(trying, "Default", 0.2f, 0.2f, true);
        Level.Rigid(trying);
        trying.AddComponent<binglongcaotrybullet>();
        var t = Put<binglongcaotrybullet>(trying, 3, -2);
        EngineLoop.Step();
        // A try-bullet placed in row 3 at x -2 moves at 0.1 along x, to 3 decimals.
        Assert.Equal(0.1f, t.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    /// <summary>靠 BoxCollider2D 打的植物子弹: 碰撞体一开始关着, 由动画事件打开</summary>
    static GameObject Boxed<T>(string name, float damage, float w, System.Action<T> wire = null) where T : trueBullet =>
        Shot<T>(name, damage, 0, b =>
        {
            // The circle from Shot is turned off, so only the box decides hits.
            b.GetComponent<CircleCollider2D>().enabled = false;
            // The box is w wide and 1 tall, on the PlantBullet layer.
            Level.Body<BoxCollider2D>(b.gameObject, "PlantBullet", w, 1, true).enabled = false;
            // The caller's wiring runs last, so it can still change the colliders set above.
            wire?.Invoke(b);
        });

    /// <summary>不是 trueBullet 的一片打击范围（不在 PlantBullet 层）</summary>
    static GameObject Area<T>(string name, float w, System.Action<T> wire) where T : MonoBehaviour
    {
        GameObject go = EngineLoop.Prefab(name);
        // A Default-layer trigger box w wide; unlike Boxed, it starts enabled.
        Level.Body<BoxCollider2D>(go, "Default", w, 1, true);
        Level.Rigid(go);
        // The caller wires the new component before the prefab is returned for placing.
        wire(go.AddComponent<T>());
        return go;
    }

    [Fact]
    public void SnowmanNarcissusAndBambooHitTheirLane()
    {
        var snow = Shooter<Mianxiaoxue>("Mianxiaoxue");
        snow.isone = true;
        // oneposs 1 makes the tier-one effect happen on every shot.
        snow.onebullet = Shot<Mianxiaoxuexueren>("xueren", 30, 5, b => { b.isone = true; b.oneposs = 1; b.superposs = 0; }); // 超级效果的概率为 0: 不压扁
        var s = Put<Mianxiaoxue>(snow.gameObject, 1, -4);
        var z = Target(1, 0);
        EngineLoop.Step();
        s.shoottrybullet();
        Assert.True(s.GetComponent<Animator>().GetBool("attack"));
        s.shoottruebullet();
        EngineLoop.Run(1);
        Assert.Equal(1000 - 80f, z.HPzom); // 一级雪人: 冻住, 多 50 伤害
        Assert.True(z.Freezetimes > 0);
        Assert.False(z.isbeingyabian);

        var nar = Shooter<Qiliushuixianhua>("Qiliushuixianhua");
        // The common shot does 20 damage and the tier-two shot 40; the tier-two prefab has istwo
        // set.
        nar.commonbullet = Shot<Qiliushuixianhuabullet>("shuixian", 20, 8);
        nar.twobullet = Shot<Qiliushuixianhuabullet>("shuixiantwo", 40, 8, b => b.istwo = true);
        var n = Put<Qiliushuixianhua>(nar.gameObject, 3, -4);
        var first = Target(3, 1); var second = Target(3, 2.5f);
        EngineLoop.Step();
        n.Shoottrybullet();
        n.Shoottruebullet();
        // Only one bullet exists at this point, since nothing has hit yet.
        Assert.Single(All<Qiliushuixianhuabullet>()); // 没升级的水仙花发一颗普通的
        n.isone = true;
        n.Shoottruebullet();
        EngineLoop.Run(1);
        // Two common shots of 20 both stop at first: 1000 − 2 × 20 = 960, while second is
        // untouched.
        Assert.Equal((960f, 1000f), (first.HPzom, second.HPzom)); // 普通的一发打中第一个就没了
        // twoposs 1 makes the tier-two shot certain.
        n.isone = false; n.istwo = true; n.twoposs = 1;
        n.Shoottruebullet();
        // The tier-two shot is checked to start at x 0, not at the plant's firepoint.
        Assert.Equal(0f, All<Qiliushuixianhuabullet>()[0].transform.position.x);
        EngineLoop.Run(1);
        // first goes from 960 to 920 and second from 1000 to 960: the 40-damage shot passed
        // through both.
        Assert.Equal((920f, 960f), (first.HPzom, second.HPzom)); // 二级的一发穿过去

        // Range 2 keeps the near target at x -3 inside its reach from x -4.
        var bam = Shooter<Zhusun>("Zhusun", 2);
        bam.isone = true;
        bam.attonebullet = Boxed<ZhusunBullet>("zhusunbullet", 50, 1, b => { b.isone = true; b.oenposs = 1; });
        // The tier-two strike does 300 damage over a box 2 wide.
        bam.twobullet = Boxed<Zhusuntwo>("zhusuntwo", 300, 2);
        var bb = Put<Zhusun>(bam.gameObject, 0, -4);
        var near = Target(0, -3);
        EngineLoop.Step();
        Assert.True(bb.GetComponent<Animator>().GetBool("attack")); // 僵尸一进范围就打
        bb.shoottruebullet();
        EngineLoop.Step();
        // No damage yet, because the box collider is still off.
        Assert.Equal(1000f, near.HPzom);
        // Calling enablecoll directly stands in for the animation event.
        All<ZhusunBullet>()[0].enablecoll();
        EngineLoop.Step();
        Assert.Equal(950f, near.HPzom);
        Assert.True(near.isbeingjitui); // 一级: 击退
        bb.istwo = true;
        // Two calls add exactly one Zhusuntwo and one more ZhusunBullet.
        bb.shoottruebullet(); bb.shoottruebullet();
        Zhusuntwo super = Assert.Single(All<Zhusuntwo>()); // 二级的大招只出一次, 在前面 5.16
        Assert.Equal(-4 + 5.16f, super.transform.position.x, 3);
        Assert.Equal(2, All<ZhusunBullet>().Length);
        // Three clicks at x -4.3 in row 0, just left of the plant at x -4.
        for (int i = 0; i < 3; i++) EngineLoop.Click(new Vector2(-4.3f, Level.Rows[0]));
        Assert.True(bb.GetComponent<Animator>().GetBool("two")); // 一秒内点三下
    }

    [Fact]
    public void MagicShroomCardsHatAndBomb()
    {
        var shroom = Shooter<Moshugu>("Moshugu");
        shroom.gameObject.AddComponent<AudioSource>();
        // Random cards are given 0 damage, so only the single non-random card affects HP.
        GameObject Card(string name, bool random) => Shot<MoshuguPai>(name, random ? 0 : 20, 8, c => { c.jinse = EngineLoop.Prefab("jinse"); c.israndom = random; });
        shroom.redcard = Card("redcard", false); shroom.blackcard = Card("blackcard", false);
        shroom.redcardrandom = Card("redrandom", true); shroom.blackcardrandom = Card("blackrandom", true); // 散开的牌不计伤害
        shroom.redboom = shroom.blackboom = Shot<MoshuguZhadan>("zhadan", 100, 8, b => b.boom = EngineLoop.Prefab("yanwu"));
        shroom.redboomrandom = shroom.blackboomrandom = Shot<MoshuguZhadan>("zhadanrandom", 100, 8, b => { b.boom = EngineLoop.Prefab("yanwu"); b.israndon = true; });
        // A push area with no extra wiring; the hat gets it as disappearcoll.
        GameObject push = Area<Moshuguxiaoshi>("xiaoshi", 1, _ => { });
        var m = Put<Moshugu>(shroom.gameObject, 2, -4);
        var z = Target(2, 0, 5000);
        EngineLoop.Step();
        m.shoottrybullet();
        Assert.True(m.GetComponent<Animator>().GetBool("attack"));
        m.Shoottruebullet();
        Assert.Empty(All<trueBullet>()); // 普通的魔术菇不开火

        m.isone = true;
        m.Shoottruebullet();
        Assert.Equal(m.sametimes + 1, All<MoshuguPai>().Length); // 同一花色连着出, 多出散开的牌
        MoshuguPai card = All<MoshuguPai>().Single(c => !c.israndom);
        EngineLoop.Run(0.6f);
        // Only the non-random card hits for 20: 5000 − 20 = 4980.
        Assert.Equal(4980f, z.HPzom);
        Assert.True(card == null && Names("jinse") != null); // 牌打中变成金光

        m.isone = false; m.istwo = true; m.twoposs = 1;
        // The hat is installed on the live plant, not on the prefab.
        m.twobullet = Shot<Moshugumaozi>("maozi", 10, 8, h => h.disappearcoll = push);
        m.Shoottruebullet();
        EngineLoop.Run(0.6f);
        Moshugumaozi hat = Assert.Single(All<Moshugumaozi>());
        Assert.Equal(0f, hat.GetComponent<Rigidbody2D>().velocity.x); // 帽子打中就停下
        // Calling CreateDisappear directly spawns the push area at the hat.
        hat.CreateDisappear();
        EngineLoop.Step();
        Assert.Equal(2.6f, z.transform.position.x, 3); // 把僵尸往后送 2.6
        EngineLoop.Run(0.2f);
        // The push area removes itself within 0.2 s.
        Assert.Empty(All<Moshuguxiaoshi>());
        // With isjiangwang set, a fresh push area placed on the zombie must leave it where it
        // stands.
        z.isjiangwang = true;
        UnityEngine.Object.Instantiate(push, z.transform.position, Quaternion.identity);
        EngineLoop.Run(0.2f);
        Assert.Equal(2.6f, z.transform.position.x, 3); // 不能传送的小僵尸留在原地

        m.istwo = false; m.isone = true;
        // Firing stops at the first volley that contains bombs, with at most 100 tries.
        for (int i = 0; i < 100 && All<MoshuguZhadan>().Length == 0; i++) m.Shoottruebullet();
        Assert.Equal(4, All<MoshuguZhadan>().Length); // 同一花色四连: 一颗炸弹和三颗散开的
        Assert.Equal(2, m.sametimes);
        EngineLoop.Run(1.2f);
        Assert.NotNull(Names("yanwu")); // 炸弹打中 0.1 秒后炸开
    }

    [Fact]
    public void FreezeShroomFinishesWeakZombiesAndFrozenLettuceFreezesTheFirst()
    {
        var ld = Shooter<Lengdonggu>("Lengdonggu");
        ld.imagepoint = Level.Child(ld.gameObject, "imagepoint").transform;
        ld.imagebullet = EngineLoop.Prefab("lengdongguimage");
        ld.commonbullet = Shot<LengdongguCommonBullet>("lengdongguzidan", 20, 8);
        // The wide freeze does 300 damage, moving at speed 8 over a distance of 7.
        ld.onebullet = Area<LengdongguDafanweibingdong>("dafanwei", 0.3f, w =>
        {
            w.damage = 300; w.speed = 8; w.distance = 7;
            w.dafanweibingdong = EngineLoop.Prefab("dafanweibingdong"); w.binghua = EngineLoop.Prefab("binghua");
        });
        // The ice block is a plant-like object with 500 HP.
        var block = Level.Plant<Lengdonggubingkuai>("bingkuai", 0, 500, 0);
        block.imageobj = Level.Child(block.gameObject, "image"); Level.Art(block.imageobj, "ice");
        block.brokes = Enumerable.Range(0, 5).Select(i => new Sprite("broke" + i)).ToArray();
        block.suilie = EngineLoop.Prefab("suilie");
        ld.twobullet = Area<LengdongguLengdongbullet>("lengdong", 0.3f, w => { w.damage = 300; w.speed = 8; w.distance = 7; w.LengdongguBingkuai = block.gameObject; });
        var f = Put<Lengdonggu>(ld.gameObject, 2, -4);
        // isone is set on the prefab after the first placement, so f stays untiered and only one
        // is tier one.
        ld.isone = true;
        var one = Put<Lengdonggu>(ld.gameObject, 0, -4);
        // weak has 200 HP and strong 1000, both in row 0; small, in row 2 with 200 HP, is for f's
        // block.
        var weak = Target(0, 0, 200); var strong = Target(0, 1);
        var small = Target(2, 0, 200);
        EngineLoop.Step();
        one.Shoottrybullet();
        Assert.True(one.GetComponent<Animator>().GetBool("attack"));
        one.Shootspecialbullet();
        Assert.NotNull(Names("lengdongguimage"));
        EngineLoop.Run(1);
        // weak takes the 20 common shot and the 300 wide freeze: 200 − 20 − 300 = -120; strong
        // gets only the 20.
        Assert.Equal(-120f, weak.HPzom); // 一级: 打得死的就冻碎
        Assert.Equal(980f, strong.HPzom);
        Assert.True(Names("dafanweibingdong") != null && Names("binghua") != null);
        Assert.Empty(All<LengdongguCommonBullet>()); // 飞 5.6 就没了

        // Tier two fires the block shot at small, the only zombie in row 2.
        f.Shootspecialbullet(); // 二级: 冰块
        EngineLoop.Run(0.6f);
        Lengdonggubingkuai ice = Assert.Single(All<Lengdonggubingkuai>());
        Assert.Same(small, ice.thisattachzombie);
        // While the block holds it, small's animation speed is 0.
        Assert.Equal(0f, small.animspeednormol);
        Assert.Equal("broke1", ice.imageobj.GetComponent<SpriteRenderer>().sprite.name);
        EngineLoop.Run(0.6f);
        Assert.Equal("broke0", ice.imageobj.GetComponent<SpriteRenderer>().sprite.name); // 每 400 HP 裂一次
        EngineLoop.Run(2);
        Assert.True(ice == null);
        Assert.Equal(1f, small.animspeednormol); // 冰块化了, 僵尸接着死

        var lettuce = Shooter<Bingdongshengcai>("Bingdongshengcai", 1.29f);
        lettuce.gameObject.AddComponent<AudioSource>();
        lettuce.isone = true;
        // The single freeze does 100 damage; the aoe does 50 and carries truefreezebullet.
        lettuce.onebullet = Area<BingdongshengcaiSingle>("bingdongsingle", 1, b => b.damage = 100);
        lettuce.twobullet = Shot<Bingdongshengcaiaoe>("bingdongaoe", 50, 0, b => b.truefreezebullet = true);
        // A 0.6 radius lets the aoe cover both targets, which stand 0.1 apart.
        lettuce.twobullet.GetComponent<CircleCollider2D>().radius = 0.6f;
        var l = Put<Bingdongshengcai>(lettuce.gameObject, 4, -4);
        // Two targets in row 4 at x -3.4 and -3.3, inside the 1.29 range of the plant at x -4.
        var a = Target(4, -3.4f); var b = Target(4, -3.3f);
        EngineLoop.Step();
        Assert.True(l.GetComponent<Animator>().GetBool("attack"));
        l.Shoottruebullet();
        EngineLoop.Step();
        Assert.Single(new[] { a, b }, q => q.HPzom == 900f && q.Freezetimes == 1); // 一级: 只冻第一个
        l.isone = false;
        l.Shoottruebullet();
        EngineLoop.Run(0.2f);
        // After the single freeze the pair holds 900 + 1000 = 1900; the aoe then takes 50 from
        // each: 1900 − 100 = 1800.
        Assert.Equal(1900f - 100, a.HPzom + b.HPzom); // 普通的: 一片都打
        Assert.Empty(All<Bingdongshengcaiaoe>());
        l.CloseColl();
        Assert.False(l.GetComponent<BoxCollider2D>().enabled);

        // With istwo set on the prefab, placing it yields the special object instead of the plant.
        lettuce.istwo = true;
        lettuce.special = EngineLoop.Prefab("bingdongspecial");
        var two = Put<Bingdongshengcai>(lettuce.gameObject, 3, -4);
        EngineLoop.Step();
        Assert.True(two == null && Names("bingdongspecial") != null); // 二级变成特殊的
    }

    [Fact]
    public void MonkeyStaffRoninThrustsAndFireMushroomFlame()
    {
        var z = Target(1, 0, 5000);
        // The staff hits for 100 over a box 1 wide.
        GameObject staff = Boxed<HMLqitiandasheng>("jingubang", 100, 1);
        staff.AddComponent<Houmianlanbullets>();
        var h = Put<HMLqitiandasheng>(staff, 1, -0.5f);
        // The pivot is half a unit left of the staff.
        h.rotationpos = Level.Child(h.gameObject, "rotationpos", -0.5f).transform;
        EngineLoop.Step();
        // Nothing lands before Enablecoll turns the box on.
        Assert.Equal(5000f, z.HPzom);
        h.Enablecoll();
        EngineLoop.Step();
        Assert.Equal(4900f, z.HPzom); // 棒子打开就打
        Assert.True(h.transform.position.y < Level.Rows[1]); // 绕着 rotationpos 往下转
        // At 500 per second, 0.2 s is a turn of about 100, well past the limit checked next.
        h.rotationSpeed = -500;
        EngineLoop.Run(0.2f);
        Assert.False(h.GetComponent<BoxCollider2D>().enabled); // 转过 50 度, 收起并消失
        Assert.True(h.GetComponent<Animator>().GetBool("disappear"));

        GameObject jianji = EngineLoop.Prefab("jianji");
        var jj = jianji.AddComponent<LangkezhuJianji>();
        // Mode 3 with four thrusts; only the last is tier one.
        jj.mode = 3;
        jj.singles = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject single = Level.Child(jianji, "single" + i);
            Level.Body<BoxCollider2D>(single, "PlantBullet", 0.5f, 1, true).enabled = false;
            Level.Rigid(single);
            single.AddComponent<Animator>();
            var t = single.AddComponent<Langkezhubullet>();
            t.damage = 30; t.truebulletspeed = 4; t.isone = i == 3;
            single.SetActive(false);
            return single;
        }).ToArray();
        var ronin = Put<LangkezhuJianji>(jianji, 3, 0);
        var target = Target(3, 0, 1000);
        EngineLoop.Run(0.5f);
        // After 0.5 s only two thrusts have come out.
        Assert.Equal(2, ronin.singles.Count(g => g.activeSelf)); // 第三种: 一刺接一刺
        // Each thrust's box starts disabled; it is turned on by hand, as the animation event
        // would.
        ronin.singles[0].GetComponent<Langkezhubullet>().Enableboxcoll();
        EngineLoop.Step();
        // One 30-damage thrust: 1000 − 30 = 970.
        Assert.Equal(970f, target.HPzom);
        EngineLoop.Run(0.4f);
        Assert.All(ronin.singles, g => Assert.True(g.activeSelf));
        EngineLoop.Run(0.3f);
        Assert.Equal(4f, ronin.singles[3].GetComponent<Rigidbody2D>().velocity.x); // 一级的一刺 0.25 秒后往前冲
        Assert.Equal(0f, ronin.singles[2].GetComponent<Rigidbody2D>().velocity.x);

        var flamez = Target(4, 0);
        // A 1 by 1 trigger box is added and the circle is switched off, so the box decides hits.
        GameObject flame = Shot<firemushroomtruebullet>("firemushroom", 20, 0, b => Level.Body<BoxCollider2D>(b.gameObject, "PlantBullet", 1, 1, true));
        flame.GetComponent<CircleCollider2D>().enabled = false;
        var fl = Put<firemushroomtruebullet>(flame, 4, 0);
        EngineLoop.Run(1);
        Assert.Equal(1000f - 5 * 20, flamez.HPzom); // 碰撞体一开一关, 每 0.2 秒烧一次
        // The first flame is ended before the tier-one one is placed.
        fl.endfire();
        // This edits the prefab's component, so only the next placement is tier one.
        var tier = flame.GetComponent<firemushroomtruebullet>();
        tier.isone = true; tier.rangedamage = EngineLoop.Prefab("rangedamage");
        Put<firemushroomtruebullet>(flame, 4, 0);
        EngineLoop.Run(0.25f);
        // 1000 − 5 × 20 = 900 after the first flame; the tier-one flame's first hit of 140 gives
        // 760.
        Assert.Equal(900f - 140, flamez.HPzom); // 一级: 140 一下, 打开时带一片范围伤害
        Assert.NotNull(Names("rangedamage"));
    }
}
