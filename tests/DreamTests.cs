/*
 * Builds a pool of bullets for each bullet kind and checks how those bullets fly, hit and go back
 * to the pool. The constructor fills an inactive pool object with one prefab per kind, then
 * activates it and steps the loop. The tests then create bullets through the pool, step or run the
 * engine loop, and find live bullets with Flying. The first test checks speed, owner, counts,
 * images and reuse after bullets leave the bounds. The second checks damage through a TorchStump,
 * the thawing of a frozen pea, and the sun paid by the small sun bullet. The third drives fume and
 * zengge bullets through their plants' shot counters.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// 胆小菇之梦: 子弹池和它的子弹（issue 13）
public class DreamTests : LawnTest
{
    readonly DanxiaoguzhimengPool pool;
    readonly GameObject owner = new GameObject("itself");

    /// <summary>
    /// Builds a bullet prefab with a trigger circle on the PlantBullet layer, a rigidbody, an
    /// Animator and a T component with damage 20 and haspool set. The optional wire callback then
    /// fills fields that only some kinds have, such as image children; a null callback skips that
    /// step.
    /// </summary>
    static GameObject Bullet<T>(string name, Action<T> wire = null) where T : DanxiaoguzhimengBullet
    {
        GameObject go = EngineLoop.Prefab(name);
        Level.Body<CircleCollider2D>(go, "PlantBullet", 0.3f, 0.3f, true);
        Level.Rigid(go);
        go.AddComponent<Animator>();
        T b = go.AddComponent<T>();
        b.damage = 20; b.haspool = true;
        wire?.Invoke(b);
        return go;
    }

    public DreamTests()
    {
        var go = new GameObject("DanxiaoguzhimengPool");
        // The pool stays inactive while its bounds and prefabs are assigned and is only activated
        // at the end. Any start-up code on it therefore sees every field filled, and the Step that
        // follows lets that start-up finish before a test creates bullets.
        go.SetActive(false);
        pool = go.AddComponent<DanxiaoguzhimengPool>();
        // These bounds decide when a bullet counts as out of play. The later two-second run relies
        // on bullets crossing them: a pea at 7 units per second from x 0 passes x 6 in under a
        // second.
        pool.upmaxy = 3.5f; pool.downmaxy = -3.5f; pool.leftmaxx = -5; pool.rightmaxx = 6;
        pool.wandoubullet = Bullet<DXGZM_wandoubullet>("wandou", b => b.imageobj = Level.Child(b.gameObject, "image"));
        pool._1437_5 = Bullet<DXGZM_1437bullet>("1437");
        pool.juanxincaibullet = Bullet<DXGZM_juanxincaibullet>("juanxincai", b => b.imageobj = Level.Child(b.gameObject, "image"));
        pool.pingguopaijipaobullet = Bullet<DXGZM_pingguopaijipao>("pingguo", b => { b.leftupmax = new Vector2(-4, 2.58f); b.xgezi = 9; b.ygezi = 5; });
        pool.xiaoyangguangbullet = Bullet<DXGZM_xiaoyangguang>("xiaoyangguang", b => b.canchuantou = true);
        pool.huashengbullet = Bullet<DXGZM_huashengbullet>("huasheng", b => { b.upimage = Level.Child(b.gameObject, "up"); b.downimage = Level.Child(b.gameObject, "down"); });
        go.SetActive(true);
        EngineLoop.Step();
    }

    /// <summary>
    /// FindObjectsOfType skips inactive objects, so a bullet handed back to the pool drops out of
    /// this result.
    /// </summary>
    static T[] Flying<T>() where T : DanxiaoguzhimengBullet => All<T>();

    [Fact]
    public void PoolSendsBulletsOffAndTakesThemBackOutOfBounds()
    {
        pool.Create_wandou(new Vector3(0, 0, 0), true, false, owner);
        pool.Create_wandou(new Vector3(0, 1.29f, 0), false, false, owner);
        pool.Create_1437(new Vector3(0, -1.29f, 0), owner);
        pool.Create_juanxincai(new Vector3(1, 0, 0), owner);
        pool.Create_huashengbullet(new Vector3(-1, 0, 0), owner);
        pool.Create_pingguopaojipao(new Vector3(2, 0, 0), owner);
        EngineLoop.Step();
        var peas = Flying<DXGZM_wandoubullet>();
        // The second argument picks the direction, so the two peas should move at 7 and -7. The
        // speeds are sorted first because FindObjectsOfType gives no fixed order.
        Assert.Equal(new[] { 7f, -7f }, peas.Select(p => p.GetComponent<Rigidbody2D>().velocity.x).OrderByDescending(v => v));
        Assert.All(peas, p => Assert.Same(owner, p.itself));
        // A single Create_1437 call is expected to produce five bullets.
        Assert.Equal(5, Flying<DXGZM_1437bullet>().Length);
        Assert.Equal(7f, Flying<DXGZM_juanxincaibullet>()[0].GetComponent<Rigidbody2D>().velocity.y);
        var peanut = Flying<DXGZM_huashengbullet>()[0];
        // NotEqual on the two activeSelf flags means exactly one of the peanut's up and down
        // images is shown.
        Assert.NotEqual(peanut.upimage.activeSelf, peanut.downimage.activeSelf);
        var apple = Flying<DXGZM_pingguopaijipao>()[0];
        // Changeland is called directly, and the apple must then sit on one of the row heights in
        // Level.Rows.
        apple.Changeland();
        Assert.Contains(apple.transform.position.y, Level.Rows);

        EngineLoop.Run(2);
        Assert.Empty(Flying<DXGZM_wandoubullet>()); // 出界就回到池里
        Assert.Empty(Flying<DXGZM_1437bullet>());
        Assert.Empty(Flying<DXGZM_juanxincaibullet>());
        // The first pea is kept so the reuse check can accept either pooled pea, because the
        // pool's choice between them is not pinned down.
        GameObject first = peas[0].gameObject;
        pool.Create_wandou(new Vector3(0, 0, 0), true, true, owner);
        EngineLoop.Step();
        Assert.Contains(Flying<DXGZM_wandoubullet>(), p => p.gameObject == first || p.gameObject == peas[1].gameObject); // 再用池里的
        // Passing true as the third argument is expected to give a freezing pea.
        Assert.True(Flying<DXGZM_wandoubullet>()[0].freezebullet);
    }

    [Fact]
    public void BulletsHurtZombiesAndTheSmallSunPays()
    {
        var zombie = Put<EmptyZombie>(Level.Walker<EmptyZombie>("EmptyZombie").gameObject, 2, 2);
        zombie.HPzom = 1000;
        // The torch is a trigger tagged TorchStump at x 1, between the pea's start at x 0 and the
        // zombie.
        var torch = new GameObject("torch") { tag = "TorchStump" };
        torch.transform.position = new Vector3(1, 0, 0);
        Level.Body<BoxCollider2D>(torch, "Default", 0.3f, 1, true);
        EngineLoop.Step();
        float hp = zombie.HPzom;
        pool.Create_wandou(new Vector3(0, 0, 0), true, false, owner);
        EngineLoop.Run(0.5f);
        // The pea does 20 damage and should do 40 after passing the torch.
        Assert.Equal(hp - 40, zombie.HPzom); // 过火炬: 伤害加倍
        Assert.Empty(Flying<DXGZM_wandoubullet>());

        pool.Create_wandou(new Vector3(0, 0, 0), true, true, owner);
        EngineLoop.Run(0.2f);
        // A frozen pea should report isfreeze false 0.2 seconds in, once it has passed the torch;
        // the next run lets it reach the zombie.
        Assert.False(Flying<DXGZM_wandoubullet>()[0].isfreeze); // 冰豌豆过火炬化开
        EngineLoop.Run(0.3f);

        pool.Create_xiaoyangguang(new Vector3(1.5f, 0, 0), owner);
        EngineLoop.Run(0.2f);
        var sun = Assert.Single(Flying<DXGZM_xiaoyangguang>());
        Assert.True(sun.GetComponent<Animator>().GetBool("hit"));
        // Addsun is called by hand. It should add 5 to both counters, and wholecollectsunnumber
        // equals exactly 5 because the lawn is fresh for each test.
        int before = level.sun.sunnumerhere;
        sun.Addsun();
        Assert.Equal(before + 5, level.sun.sunnumerhere);
        Assert.Equal(5, level.sun.wholecollectsunnumber);
        Assert.Empty(Flying<DXGZM_xiaoyangguang>());

        hp = zombie.HPzom;
        // These two bullets are instantiated directly, not taken from the pool. Their damages are
        // 20 and 50, so the zombie should lose 70.
        var shroom = UnityEngine.Object.Instantiate(Bullet<DXGZM_danxiaogubullet>("danxiaogu", b => b.rightmaxx = 9), new Vector3(1.5f, 0, 0), Quaternion.identity);
        var youzi = UnityEngine.Object.Instantiate(Bullet<DXGZM_chongnengyouzi>("youzi", b => { b.rightmaxx = 9; b.damage = 50; }), new Vector3(1.9f, 0, 0), Quaternion.identity);
        EngineLoop.Run(0.3f);
        // Unity's overloaded == reports a destroyed object as null, which is how removal after the
        // hit is checked.
        Assert.True(shroom == null && youzi == null); // 没有池: 打中就销毁
        Assert.Equal(hp - 70, zombie.HPzom);
    }

    [Fact]
    public void FumeAndZenggeAttackOnlyWhenTheirPlantAsks()
    {
        var dapengu = new GameObject("dapengu").AddComponent<DXGZMP_dapengu>();
        var zengge = new GameObject("zengge").AddComponent<DXGZMP_zengge>();
        // The bounds of 9 in every direction keep the fume inside the play area, so it stays alive
        // between checks.
        GameObject fumeobj = Bullet<DXGZM_dapengubullet>("fume", b => { b.father = dapengu.gameObject; b.upmaxy = 9; b.downmaxy = -9; b.leftmaxx = -9; b.rightmaxx = 9; });
        // Both colliders start disabled, so the later check that the box collider is enabled
        // proves CheckBullet turned it on.
        fumeobj.GetComponent<CircleCollider2D>().enabled = false;
        fumeobj.AddComponent<BoxCollider2D>().enabled = false;
        GameObject zenggeobj = Bullet<DXGZM_zenggebullet>("zenggebullet", b => { b.father = zengge.gameObject; b.upmaxy = 9; b.downmaxy = -9; b.leftmaxx = -9; b.rightmaxx = 9; });
        zenggeobj.AddComponent<BoxCollider2D>().enabled = false;
        var fume = UnityEngine.Object.Instantiate(fumeobj).GetComponent<DXGZM_dapengubullet>();
        var zb = UnityEngine.Object.Instantiate(zenggeobj).GetComponent<DXGZM_zenggebullet>();
        EngineLoop.Step();

        fume.CheckBullet(); // 没有要喷的次数: 不攻击
        Assert.False(fume.GetComponent<Animator>().GetBool("attack"));
        Assert.Equal(0, dapengu.presentshoottimes);
        dapengu.needshoottimes = 2; zengge.needshoottimes = 1;
        fume.CheckBullet(); zb.CheckBullet();
        Assert.True(fume.GetComponent<Animator>().GetBool("attack") && zb.GetComponent<Animator>().GetBool("attack"));
        Assert.True(fume.GetComponent<BoxCollider2D>().enabled);
        // After one CheckBullet on each bullet, dapengu's needshoottimes goes from 2 to 0 and its
        // presentshoottimes to 1, while zengge goes from 1 to 0 and from 0 to 1.
        Assert.Equal((0, 1, 0, 1), (dapengu.needshoottimes, dapengu.presentshoottimes, zengge.needshoottimes, zengge.presentshoottimes));
        fume.Disablecoll();
        Assert.False(fume.GetComponent<BoxCollider2D>().enabled);

        // Destroying the father plant should make the fume bullet destroy itself within 0.1
        // seconds.
        UnityEngine.Object.Destroy(dapengu.gameObject);
        EngineLoop.Run(0.1f);
        Assert.True(fume == null); // 植物没了, 子弹也没了
    }
}
