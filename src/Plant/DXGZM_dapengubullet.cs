/*
 * A bullet bound to a father object that carries a DXGZMP_dapengu script. It lives only while
 * father exists. CheckBullet spends the father's pending needshoottimes to play the attack
 * animation and enable the collider, and Disablecoll turns that collider off again.
 */
using UnityEngine;

// 大鹏小姑子萌的子弹类
public class DXGZM_dapengubullet : DanxiaoguzhimengBullet
{
    public GameObject father;
    private BoxCollider2D coll;
    private DXGZMP_dapengu fatherscp;
    protected override void Start(){
        base.Start();
        coll=GetComponent<BoxCollider2D>();
        // father must be assigned before Start runs, or this lookup throws.
        fatherscp=father.GetComponent<DXGZMP_dapengu>();
        itself=father;
    }
    protected override void Update() {
        base.Update();
        if(father==null){
            Destroy(gameObject);
        }
    }
    // 如果需要攻击，则播放攻击动画并启用碰撞器
    public void CheckBullet(){
        if(fatherscp.needshoottimes>0){
            // Setting the count to zero rather than decrementing it makes several queued shots
            // into one attack.
            fatherscp.needshoottimes=0;
            fatherscp.presentshoottimes++;
            anim.SetBool("attack",true);
            coll.enabled=true;
        }
        else{
            anim.SetBool("attack",false);
        }
    }
    public void Disablecoll(){
        coll.enabled=false;
    }
}
