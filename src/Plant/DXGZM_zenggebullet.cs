/*
 * A bullet bound to a father object that carries a DXGZMP_zengge script, and it is destroyed once
 * father is gone. CheckBullet spends the father's pending needshoottimes to play the attack
 * animation and enable the collider, and Disablecoll disables it.
 */
using UnityEngine;
public class DXGZM_zenggebullet : DanxiaoguzhimengBullet
{
    public GameObject father;
    private BoxCollider2D coll;
    private DXGZMP_zengge fatherscp;
    protected override void Start(){
        base.Start();
        coll=GetComponent<BoxCollider2D>();
        // father must be assigned before Start runs, or this lookup throws.
        fatherscp=father.GetComponent<DXGZMP_zengge>();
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
            // Zeroing the count collapses several queued shots into one attack.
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
