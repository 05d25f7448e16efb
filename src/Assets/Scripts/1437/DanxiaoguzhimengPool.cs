/*
 * Keeps six Unity object pools of bullet prefabs, one per bullet kind, all built in Awake and
 * filled only as objects are requested. Each create function instantiates its prefab as a child of
 * this object. It then gives the prefab's DanxiaoguzhimengBullet component a reference to the pool
 * it came from, plus copies of the four boundary values. The public Create methods take an object
 * from a pool, place it, and set `itself` on the kind-specific script. Only the wandou and 1437
 * methods also set a Rigidbody2D velocity. Get activates an object and Release deactivates it; the
 * pool destroys a released object instead once the pool already holds its maximum.
 */
using UnityEngine;
using UnityEngine.Pool;
public class DanxiaoguzhimengPool : MonoBehaviour
{
    public GameObject wandoubullet;
    public GameObject _1437_5;
    public GameObject juanxincaibullet;
    public GameObject pingguopaijipaobullet;
    public GameObject xiaoyangguangbullet;
    public GameObject huashengbullet;

    /// <summary>
    /// The create functions read these fields when the pool calls them during Get, which happens
    /// after Awake, so each bullet receives its already-assigned pool.
    /// </summary>
    private ObjectPool<GameObject> WandoubulletPool, _1437bulletPool, JuanxincaibulletPool, PingguopaijipaobulletPool,XiaoyangguangbulletPool, HuashengbulletPool;
    /// <summary>
    /// These are copied into a bullet only when it is first instantiated, so changing them later
    /// does not reach bullets already in a pool.
    /// </summary>
    public float upmaxy, downmaxy, leftmaxx, rightmaxx;
    


    private void Awake()
    {
        // Arguments after the callbacks: collection check on, so releasing an object twice throws;
        // default capacity 10; maximum 2000 kept inactive objects. The juanxincai pool below keeps
        // at most 200.
        WandoubulletPool = new ObjectPool<GameObject>(createFunc_wandou, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 2000);
       JuanxincaibulletPool = new ObjectPool<GameObject>(createFunc_juanxincai, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 200);
        _1437bulletPool = new ObjectPool<GameObject>(createFunc_1437, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 2000);
        PingguopaijipaobulletPool = new ObjectPool<GameObject>(createFunc_pingguopaijipao, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 2000);
        XiaoyangguangbulletPool = new ObjectPool<GameObject>(createFunc_xiaoyangguang, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 2000);
        HuashengbulletPool = new ObjectPool<GameObject>(createFunc_huasheng, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 2000);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    #region 子弹池子弹生成
    GameObject createFunc_wandou()
    {
        // Parenting to this transform keeps every pooled bullet under the pool object in the
        // hierarchy.
        GameObject obj = Instantiate(wandoubullet, transform);
        // The prefab must carry DanxiaoguzhimengBullet, or the assignments below throw.
        DanxiaoguzhimengBullet bullet= obj.GetComponent<DanxiaoguzhimengBullet>();
        bullet.pool = WandoubulletPool;
        bullet.upmaxy = upmaxy;
        bullet.downmaxy = downmaxy;
        bullet.rightmaxx = rightmaxx;
        bullet.leftmaxx = leftmaxx;
        return obj;
    }
    GameObject createFunc_1437()
    {
        GameObject obj = Instantiate(_1437_5, transform);
        DanxiaoguzhimengBullet bullet = obj.GetComponent<DanxiaoguzhimengBullet>();
        bullet.pool = _1437bulletPool;
        bullet.upmaxy = upmaxy;
        bullet.downmaxy = downmaxy;
        bullet.rightmaxx = rightmaxx;
        bullet.leftmaxx = leftmaxx;
        return obj;
    }
    GameObject createFunc_juanxincai()
    {
        GameObject obj = Instantiate(juanxincaibullet, transform);
        DanxiaoguzhimengBullet bullet = obj.GetComponent<DanxiaoguzhimengBullet>();
        bullet.pool = JuanxincaibulletPool;
        bullet.upmaxy = upmaxy;
        bullet.downmaxy = downmaxy;
        bullet.rightmaxx = rightmaxx;
        bullet.leftmaxx = leftmaxx;
        return obj;
    }
    GameObject createFunc_pingguopaijipao()
    {
        GameObject obj = Instantiate(pingguopaijipaobullet, transform);
        DanxiaoguzhimengBullet bullet = obj.GetComponent<DanxiaoguzhimengBullet>();
        bullet.pool = PingguopaijipaobulletPool;
        bullet.upmaxy = upmaxy;
        bullet.downmaxy = downmaxy;
        bullet.rightmaxx = rightmaxx;
        bullet.leftmaxx = leftmaxx;
        return obj;
    }
    GameObject createFunc_xiaoyangguang()
    {
        GameObject obj = Instantiate(xiaoyangguangbullet, transform);
        DanxiaoguzhimengBullet bullet = obj.GetComponent<DanxiaoguzhimengBullet>();
        bullet.pool = XiaoyangguangbulletPool;
        bullet.upmaxy = upmaxy;
        bullet.downmaxy = downmaxy;
        bullet.rightmaxx = rightmaxx;
        bullet.leftmaxx = leftmaxx;
        return obj;
    }
    GameObject createFunc_huasheng()
    {
        GameObject obj = Instantiate(huashengbullet, transform);
        DanxiaoguzhimengBullet bullet = obj.GetComponent<DanxiaoguzhimengBullet>();
        bullet.pool = HuashengbulletPool;
        bullet.upmaxy = upmaxy;
        bullet.downmaxy = downmaxy;
        bullet.rightmaxx = rightmaxx;
        bullet.leftmaxx = leftmaxx;
        return obj;
    }
    /// <summary>
    /// Shared by all six pools: getting makes the object visible and active again, and releasing
    /// hides it until it is reused.
    /// </summary>
    void actionOnGet(GameObject obj)
    {
        obj.SetActive(true);
    }
    void actionOnRelease(GameObject obj)
    {
        obj.SetActive(false);
    }
    void actionOnDestroy(GameObject obj)
    {
        // Called by the pool only for objects it will not keep, or when the pool is cleared.
        Destroy(obj);
    }
    #endregion


    //在绿豆幽灵死亡时调用
    public void Create_wandou(Vector3 position,bool front,bool freeze,GameObject itself)
    {
        // The object is already active here, because actionOnGet ran inside Get, and only then are
        // the position, flags and velocity written.
        GameObject Obj = WandoubulletPool.Get();
        Obj.transform.position = position;
        Rigidbody2D rb = Obj.GetComponent<Rigidbody2D>();
        // The prefab also needs DXGZM_wandoubullet and a Rigidbody2D next to the base bullet
        // component.
        DXGZM_wandoubullet bullet = Obj.GetComponent<DXGZM_wandoubullet>();
        bullet.itself = itself;
        bullet.isfreeze = freeze;
        bullet.isfront = front;
        // The bullet gets a fixed speed of 7 units per second: rightward when front is true,
        // leftward otherwise.
        if (front)
        {
            rb.velocity = new Vector2(7, 0);
        }
        else
        {
            rb.velocity = new Vector2(-7, 0);
        }
    }
    public void Create_1437(Vector3 position,GameObject itself)
    {
        // Fires five bullets from one point, each taken from the pool separately. The velocities
        // are (-5,0), (0,-5), (4,-3), (4,3) and (0,5). Each has length 5, for example
        // sqrt(4²+3²)=5, so all travel at the same speed: left, down, down-right, up-right and up.
        GameObject Obj;
        Rigidbody2D rb;
        Obj = _1437bulletPool.Get();
        rb = Obj.GetComponent<Rigidbody2D>();
        Obj.GetComponent<DXGZM_1437bullet>().itself = itself;
        Obj.transform.position = position;
        rb.velocity = new Vector2(-5, 0);
        Obj = _1437bulletPool.Get();
        rb = Obj.GetComponent<Rigidbody2D>();
        Obj.GetComponent<DXGZM_1437bullet>().itself = itself;
        Obj.transform.position = position;
        rb.velocity = new Vector2(0, -5);
        Obj = _1437bulletPool.Get();
        rb = Obj.GetComponent<Rigidbody2D>();
        Obj.GetComponent<DXGZM_1437bullet>().itself = itself;
        Obj.transform.position = position;
        rb.velocity = new Vector2(4, -3);
        Obj = _1437bulletPool.Get();
        rb = Obj.GetComponent<Rigidbody2D>();
        Obj.GetComponent<DXGZM_1437bullet>().itself = itself;
        Obj.transform.position = position;
        rb.velocity = new Vector2(4, 3);
        Obj = _1437bulletPool.Get();
        rb = Obj.GetComponent<Rigidbody2D>();
        Obj.GetComponent<DXGZM_1437bullet>().itself = itself;
        Obj.transform.position = position;
        rb.velocity = new Vector2(0, 5);
    }
    public void Create_juanxincai(Vector3 position,GameObject itself)
    {
        // Unlike the two methods above, no velocity is set here, nor in the three methods below.
        GameObject Obj = JuanxincaibulletPool.Get();
        Obj.GetComponent<DXGZM_juanxincaibullet>().itself = itself;
        Obj.transform.position = position;
    }
    public void Create_pingguopaojipao(Vector3 position, GameObject itself)
    {
        GameObject Obj = PingguopaijipaobulletPool.Get();
        Obj.transform.position = position;
        Obj.GetComponent<DXGZM_pingguopaijipao>().itself = itself;
    }
    public void Create_xiaoyangguang(Vector3 position, GameObject itself)
    {
        GameObject Obj = XiaoyangguangbulletPool.Get();
        Obj.transform.position = position;
        Obj.GetComponent<DXGZM_xiaoyangguang>().itself = itself;
    }
    public void Create_huashengbullet(Vector3 position, GameObject itself)
    {
        GameObject Obj = HuashengbulletPool.Get();
        Obj.transform.position = position;
        Obj.GetComponent<DXGZM_huashengbullet>().itself = itself;
    }
}
