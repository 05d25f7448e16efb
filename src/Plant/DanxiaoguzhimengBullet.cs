/*
 * Shared base for these bullets. Every frame it returns a bullet that has left the rectangle set
 * by leftmaxx, rightmaxx, downmaxy and upmaxy. It also returns one that has hit a zombie, unless
 * canchuantou lets it pierce. A returned bullet goes back to pool if one is assigned and is
 * destroyed otherwise. OnEnable clears the hit flags so a reused bullet starts fresh.
 */
using UnityEngine;
using UnityEngine.Pool;

public class DanxiaoguzhimengBullet : trueBullet
{
    // 植物将会种到的地方的图层
    public LayerMask plantslayer;
    // 子弹是否穿透
    public bool canchuantou;
    // 子弹打到了植物
    public bool hitplant;
    public ObjectPool<GameObject> pool;
    // 一旦挪动超过某一个范围，说明射击结束
    public float upmaxy;
    public float downmaxy;
    public float leftmaxx;
    public float rightmaxx;
    // 子弹本身
    public GameObject itself;
    protected override void Start(){
        base.Start();
    }
    protected virtual void Update() {
        // 如果子弹的位置出界了，就还原到对象池之中
        if(transform.position.x>rightmaxx||transform.position.x<leftmaxx||transform.position.y>upmaxy||transform.position.y<downmaxy){
            OutReturn();
        }
        // 如果子弹打到了僵尸  -- 判定跳转到trueBullet脚本之上
        if(hitzombie){
            GobacktoPool();
        }
    }
    // 初始化
    protected virtual void OnEnable() {
        hitzombie=false;
        hitplant=false;
    }
    // 如果不穿透，就意味着打完之后就回去对象池里面
    public void GobacktoPool(){
        if(!canchuantou){
            OutReturn();
        }
    }
    // 子弹回到对象池，没有对象池就摧毁
    public void OutReturn(){
        // hitzombie is cleared before release so a pooled bullet is not returned again on its next
        // frame.
        hitzombie=false;
        if(pool!=null){
            pool.Release(gameObject);
        }
        else{
            Destroy(gameObject);
        }
    }
}
