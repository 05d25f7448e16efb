/*
 * A bullet that starts moving right at 7 units per second and destroys its own object once
 * hitzombie is set.
 */
using UnityEngine;

// 蛋小姑子萌的子弹类
public class DXGZM_danxiaogubullet : DanxiaoguzhimengBullet
{   
    // 子弹自身的刚体RigidBody
    private Rigidbody2D rb;
    protected override void Start(){
        base.Start();
        // 获取子弹自身的刚体
        rb=GetComponent<Rigidbody2D>();
        // 子弹在初始阶段挪动的速度
        rb.velocity=new Vector2(7f,0f);
    }
    protected override void Update() {
        base.Update();
        if(hitzombie){
            Destroy(gameObject);
        }
    }
}
