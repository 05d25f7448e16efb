/*
 * A sun bullet that flies right at 7 units per second. A plant hit returns it at once. A zombie
 * hit while it is still fast switches it to the hit animation, gives it a slow random drift and
 * disables its collider. Addsun credits 5 sun to the object named sun and then returns the bullet.
 */
using UnityEngine;

public class DXGZM_xiaoyangguang : DanxiaoguzhimengBullet
{
    public Sunnumber sunNumberObj;
    private Rigidbody2D rb;
    private CircleCollider2D coll;
    protected override void Start(){
        base.Start();
        sunNumberObj=GameObject.Find("sun").GetComponent<Sunnumber>();
    }
    protected override void Update() {
        base.Update();
        // 如果跟高移动速度的小阳光击中了僵尸，那阳光就要陡停，并且换动画
        if(hitzombie && rb.velocity.x>3){
            anim.SetBool("hit",true);
            rb.velocity=new Vector2(Random.Range(-2f,2f),0);
            coll.enabled=false;
        }
        if(hitplant){
            OutReturn();
        }
    }
    protected override void OnEnable() {
        base.OnEnable();
        if(rb==null){
            rb=GetComponent<Rigidbody2D>();
            // Both components are cached together on the first enable, because OnEnable runs
            // before Start.
            coll=GetComponent<CircleCollider2D>();
        }
        // 子弹在初始阶段挪动的速度
        rb.velocity=new Vector2(7f,0f);
        // 启用碰撞器
        coll.enabled=true;
    }
    // 增加阳光值和收集的阳光总数增加
    public void Addsun(){
        sunNumberObj.sunnumerhere+=5;
        sunNumberObj.wholecollectsunnumber+=5;
        anim.SetBool("hit",false);
        OutReturn();
    }
    public void rbSetZero(){
        rb.velocity=new Vector2(0,0);
    }
}
