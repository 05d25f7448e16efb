/*
 * Each enable sends this bullet straight up at 7 units per second, while its image child spins
 * around its own position at 540 degrees per second.
 */
using UnityEngine;

public class DXGZM_juanxincaibullet : DanxiaoguzhimengBullet
{
    // 一个生成出来子弹就要朝某一个方向移动
    private Rigidbody2D rb;
    public GameObject imageobj;
    // 旋转速度
    private float rotationSpeed=540f;
    // 每一帧旋转的角度
    private float angle=0;
    protected override void Start(){
        base.Start();
    }
    protected override void Update() {
        base.Update();
        // 计算后续一帧要旋转的度数
        angle=rotationSpeed*Time.deltaTime;
        imageobj.transform.RotateAround(imageobj.transform.position,Vector3.forward,angle);
    }
    protected override void OnEnable() {
        base.OnEnable();
        if(rb==null){
            rb=GetComponent<Rigidbody2D>();
        }
        rb.velocity=new Vector2(0f,7f);
    }
}
