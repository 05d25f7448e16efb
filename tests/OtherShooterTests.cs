using System.Linq;
using UnityEngine;
using Xunit;

// 其他射手: 1437, 猫薇草, 光棱塔, 开心果, 忍者茄子, 闪电蓝莓, 雷龙草和冰龙草（issue 10）
public class OtherShooterTests : LawnTest
{
    static GameObject Probe<T>(GameObject parent, string name, float vx, float vy) where T : MonoBehaviour
    {
        GameObject go = Level.Child(parent, name, 0.3f, 0);
        Level.Body<CircleCollider2D>(go, "Default", 0.2f, 0.2f, true);
        Level.Rigid(go);
        go.AddComponent<T>();
        if (go.GetComponent<Trybulletof1437>() is Trybulletof1437 t) { t.vx = vx; t.vy = vy; }
        if (go.GetComponent<Renzheqiezitry>() is Renzheqiezitry r) { r.vx = vx; r.vy = vy; }
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void Pellets1437GoFiveWaysAndComeBack()
    {
        var p = Level.Plant<_1437>("1437", 150, 300, 7.5f);
        p.firepoint = Level.Child(p.gameObject, "firepoint", 0.3f).transform;
        float[,] ways = { { 8, 6 }, { 0, 10 }, { -10, 0 }, { 0, -10 }, { 8, -6 } };
        p.trybulletsof1437 = Enumerable.Range(0, 5).Select(i => Probe<Trybulletof1437>(p.gameObject, "try" + i, ways[i, 0], ways[i, 1])).ToArray();
        p.trybulscp = new Trybulletof1437[5];
        GameObject pool = EngineLoop.Prefab("1437pool");
        var pp = pool.AddComponent<_1437Pool>();
        pp._1437bullet = pp._1437onebullet = pp._1437twobullet = Shot<bullet1437>("pellet", 20, 0, b => b.randomnumber = 1000);
        pp._1437bling = EngineLoop.Prefab("bling"); pp._1437bling.AddComponent<blingof1437>();
        p.poolprefab = pool;
        var plant = Put<_1437>(p.gameObject, 2, -2);
        EngineLoop.Run(0.3f);
        plant.shoottrybullet();
        EngineLoop.Run(0.5f);
        Assert.False(plant.checkhit); // 周围没有僵尸

        var right = Target(3, 0, 1000); var up = Target(0, -1.9f, 1000);
        EngineLoop.Step();
        plant.shoottrybullet();
        EngineLoop.Run(0.5f);
        Assert.True(plant.checkhit);
        plant.shoottruebullet();
        EngineLoop.Run(1.2f);
        Assert.Equal(980f, up.HPzom);
        Assert.True(right.HPzom <= 980f);
        Assert.True(All<blingof1437>().Length >= 2); // 打中的地方闪一下
        EngineLoop.Run(3);
        Assert.Empty(All<bullet1437>()); // 出界就回池
        Assert.Equal(5 + 2, GameObject.Find("1437pool(Clone)").transform.childCount);
    }

    [Fact]
    public void FinalSpikeNeverPicksAKindPastItsArrays()
    {
        GameObject final = EngineLoop.Prefab("maoweicaozuizhong");
        var fz = final.AddComponent<Maoweicaozuizhong>();
        fz.imageobj = Level.Child(final, "image");
        fz.sprite = Level.Art(fz.imageobj, "final");
        fz.cumulativeProbabilities = new[] { 0.7f, 0.2f, 0.1f }; // 第一次 OnEnable 在 Start 算好累计概率之前
        fz.modesprite = new[] { new Sprite("a"), new Sprite("b"), new Sprite("c") };
        fz.slowbullet = fz.freezebullet = fz.unfreezebullet = fz.xuanyunbullet = fz.jituibullet = fz.huangyoubullet = fz.chuantoubullet = new bool[3];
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
        fz.cumulativeProbabilities = new float[] { 1, 1 };
        fz.modesprite = new[] { new Sprite("a"), new Sprite("b") };
        fz.damage = new float[] { 100, 300 };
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
        c.Shoottrybullet();
        Assert.False(c.GetComponent<Animator>().GetBool("attack")); // 场上没有僵尸

        var far = Target(0, 4); var left = Target(3, 1);
        EngineLoop.Run(0.2f);
        c.Shoottrybullet();
        Assert.Same(left.gameObject, c.LeftMaxZombie);
        c.Shootonetruebullet();
        EngineLoop.Run(2);
        Assert.True(left.HPzom <= 980f && far.HPzom == 1000f); // 追的是最左边的僵尸, 别的行也追得到

        c.isone = true;
        c.Shootonetruebullet();
        EngineLoop.Run(2);
        Assert.True(left.HPzom <= 880f);
        Assert.True(left.isslowed);
        Assert.NotNull(UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == "aoepiece(Clone)"));
        GameObject attach = EngineLoop.Prefab("aoeattach");
        var at = attach.AddComponent<MaoweicaoAoeAttach>();
        at.Aoes = new[] { EngineLoop.Prefab("attachpiece") }; at.aoepoints = new[] { attach.transform }; at.aoeaudio = new AudioClip("boom", 1);
        var att = Put<MaoweicaoAoeAttach>(attach.AddComponent<AudioSource>().gameObject, 0, 0);
        EngineLoop.Step();
        Assert.True(att.GetComponent<AudioSource>().isPlaying); // 黏着的爆炸: 生成并出声
        Assert.NotNull(UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == "attachpiece(Clone)"));
    }

    [Fact]
    public void PrismBeamChainsFromTowerToTower()
    {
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
                b.firepoint = t.checkpoint; b.oridamage = 10; b.mutiptimes = 2;
                beam.SetActive(false);
                return beam;
            }).ToArray();
            t.Concatenations = Enumerable.Range(0, 12).Select(i => { var g = Level.Child(t.gameObject, "link" + i); g.SetActive(false); return g; }).ToArray();
            t.firstLevelUsed = new bool[3]; t.usedConcatenation = new bool[12]; t.GLTinPos = new bool[8];
            return t;
        }
        var back = Put<Guanglengta>(Tower().gameObject, 2, -4);
        var front = Put<Guanglengta>(Tower().gameObject, 2, -4 + 1.29f);
        var a = Target(2, 0); var b = Target(2, 2); var c = Target(2, 3);
        EngineLoop.Step();
        front.Shoottrybullet();
        Assert.True(front.thereisazombie);
        front.SetConcatenation();
        Assert.True(front.GLTinPos[6] && front.Concatenations[10].activeSelf); // 和后面那座连起来
        front.CreateDamage();
        Assert.Equal(2, front.ConcatenationLength);
        Assert.Equal(2, front.zombiesInAreaNum); // 最多连两只
        var beam = front.Guanglengtaleidian[0].GetComponent<Guanglengtabullet>();
        Assert.Equal(10 * 2 * 4f, beam.damage); // oridamage × 连接数 × 2^链长
        foreach (var l in front.Guanglengtaleidian.Take(2)) l.GetComponent<Guanglengtabullet>().Damagezombies();
        Assert.Equal((920f, 920f, 1000f), (a.HPzom, b.HPzom, c.HPzom));
        Assert.Equal(2, a.diekind); // 闪电伤害
        beam.Setactivefalse();
        front.ResetEvertThing();
        Assert.DoesNotContain(front.usedConcatenation, u => u);
    }

    static Kaixinguo Pistachio()
    {
        var k = Level.Plant<Kaixinguo>("Kaixinguo", 150, 300, 7.5f);
        k.firepoint = Level.Child(k.gameObject, "firepoint", 0.3f).transform;
        k.kxgtrybullet = Probe<Kaixinguotrybullet>(k.gameObject, "kxgtry", 20, 0);
        k.kxgtrybullet.GetComponent<Kaixinguotrybullet>().father = k;
        return k;
    }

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
        k.commonbullet = Shot<Kaixinguobullet>("kaixinguoke", 100, 0, b => b.flytime = 0.5f);
        var pistachio = Put<Kaixinguo>(k.gameObject, 1, -4);
        var z = Target(1, 1);
        EngineLoop.Run(0.3f);
        Assert.True(pistachio.hasbullet);
        pistachio.Shoottrybullet();
        EngineLoop.Run(0.4f);
        Assert.InRange(pistachio.destination, 0.9f, 1.1f); // 探到僵尸的位置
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
        n.twobullet = Shot<Renzheqiezifeibiao>("feibiao", 50, 0, b => b.gameObject.AddComponent<BoxCollider2D>().enabled = false);
        var ninja = Put<Renzheqiezi>(n.gameObject, 3, -4);
        var z2 = Target(3, 0);
        EngineLoop.Run(0.1f);
        ninja.Changetoattack();
        Assert.False(ninja.GetComponent<Animator>().GetBool("attack")); // 探测弹还没打中
        ninja.Shoottrybullet();
        EngineLoop.Run(0.4f);
        Assert.True(ninja.tryhit);
        ninja.Changetoattack();
        Assert.True(ninja.GetComponent<Animator>().GetBool("attack"));
        ninja.Shoottruebullet();
        Assert.Single(All<Renzheqiezifeibiao>());
        Assert.InRange(ninja.trypossition.x, -0.5f, 0.1f); // 探测弹停在僵尸那里
        Assert.Equal((ninja.firepoint.position.x + ninja.trypossition.x) / 2, All<Renzheqiezifeibiao>()[0].rotationposs.x, 3); // 飞镖绕过去
    }

    [Fact]
    public void ProbesSwitchedOnAtPlantingFindAZombieAlreadyThere()
    {
        var z = Target(1, -3.6f); var z2 = Target(3, -3.6f);
        var pistachio = Put<Kaixinguo>(Pistachio().gameObject, 1, -4);
        var ninja = Put<Renzheqiezi>(Ninja().gameObject, 3, -4);
        EngineLoop.Run(0.1f);
        Assert.Equal(z.transform.position.x, pistachio.destination);
        Assert.True(ninja.tryhit);
    }

    [Fact]
    public void BlueberryStrikesARandomZombie()
    {
        var s = Level.Plant<Shandianlanmei>("Shandianlanmei", 175, 300, 7.5f);
        s.Firepoint = Level.Child(s.gameObject, "firepoint", 0, 1).transform;
        GameObject spark = EngineLoop.Prefab("lightning");
        GameObject big = Shot<ShandianlanmeiDashandian>("dashandian", 500, 0, d => d.lastingtime = 0.5f);
        s.Shandian = Shot<Shandianlanmeibullet>("shandian", 0, 10, b => { b.Lightning = spark; b.biglightning = big; });
        var berry = Put<Shandianlanmei>(s.gameObject, 2, -4);
        EngineLoop.Step();
        berry.Gototrueattack();
        Assert.False(berry.GetComponent<Animator>().GetBool("trueattack")); // 场上没僵尸: 不放电
        berry.Shoottruebullet();
        Assert.Empty(All<Shandianlanmeibullet>());

        var a = Target(1, 0, 500); var b = Target(3, 2, 500);
        EngineLoop.Step();
        berry.istwo = true;
        berry.Gototrueattack();
        berry.Shoottruebullet();
        var bolt = Assert.Single(All<Shandianlanmeibullet>());
        bolt.attacktimes = 3;
        AllZombies target = bolt.thiszombie;
        Assert.Contains(target, new AllZombies[] { a, b });
        EngineLoop.Run(3.5f);
        Assert.True(target.HPzom < 500 - 200); // 二阶: 打了不止一下
        Assert.Equal(2, target.diekind);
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
        thunder.onebullet = thunder.twobullet = Shot<Leilongcaobullet>("leilongbullet", 60, 8);
        thunder.feilongpoint = thunder.firepoint;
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
        Assert.Equal("2", dragon.GetComponent<Animator>().playedState);
        Assert.True(z.HPzom < 1940f);

        var ice = Level.Plant<binglongcao>("binglongcao", 175, 300, 7.5f);
        ice.firepoint = Level.Child(ice.gameObject, "firepoint", 2, 0).transform;
        ice.length = 4; ice.wide = 0.5f;
        ice.zombies = Level.Mask("zombies");
        ice.bullet = Shot<binglongcaotruebullet>("binglong", 10, 0, b => { b.gameObject.AddComponent<BoxCollider2D>().enabled = false; b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false; });
        var bl = Put<binglongcao>(ice.gameObject, 3, -2);
        var z2 = Target(3, 0);
        EngineLoop.Step();
        bl.Shoottrybullet();
        Assert.True(bl.GetComponent<Animator>().GetBool("attack"));
        bl.Shoottruebullet();
        EngineLoop.Run(0.1f);
        Assert.True(z2.isslowed); // 冰息减速
        All<binglongcaotruebullet>()[0].binglongcaofinishattack();
        bl.Endattack();
        GameObject trying = EngineLoop.Prefab("binglongtry");
        Level.Body<CircleCollider2D>(trying, "Default", 0.2f, 0.2f, true);
        Level.Rigid(trying);
        trying.AddComponent<binglongcaotrybullet>();
        var t = Put<binglongcaotrybullet>(trying, 3, -2);
        EngineLoop.Step();
        Assert.Equal(0.1f, t.GetComponent<Rigidbody2D>().velocity.x, 3);
    }
}
