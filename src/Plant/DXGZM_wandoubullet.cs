/*
 * A bullet whose damage and visual state are reset on every enable. When isfreeze is set
 * elsewhere, Update switches it to the frozen animation. Passing a TorchStump-tagged object thaws
 * a frozen bullet. Otherwise an unlit bullet doubles its damage, grows its image by 20 percent and
 * is marked fired.
 */
using UnityEngine;

public class DXGZM_wandoubullet : DanxiaoguzhimengBullet
{
    // 子弹是否属于第一个挪动的子弹(每一波挪动的子弹因该只有一个在火焰之上或者在冰冻范围里面)
    public bool isfront;
    // 是不是冷冻状态的子弹
    public bool isfreeze;
    // 子弹是否已经设置好初始的速度了
    public bool setspeed;
    // 子弹是否被点燃
    public bool isfire;
    public GameObject imageobj;
    protected override void Start(){
        base.Start();
    }
    protected override void OnEnable() {
        base.OnEnable();
        // Resetting to 20 undoes any doubling left over from the bullet's previous use.
        damage = 20f;
        isfire = false;
        freezebullet = false;
        unfreezebullet = false;
        imageobj.transform.localScale = new Vector3(1f, 1f, 0f);
        if (anim == null){
            anim = GetComponent<Animator>();
        }
        anim.SetBool("befired", false);
        anim.SetBool("freeze", false);
    }
    protected override void Update() {
        base.Update();
        // Checking the animator bool makes the freeze switch happen only once per freeze.
        if(isfreeze && !anim.GetBool("freeze")){
            anim.SetBool("freeze",true);
            freezebullet=true;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        base.OnTriggerEnter2D(collision);
        if(collision.gameObject.tag=="TorchStump"){
            // A frozen bullet is only thawed here, so it needs a second stump to be lit.
            if(isfreeze){
                isfreeze=false;
                freezebullet=false;
                anim.SetBool("freeze",false);
            }
            else if(!isfire){
                // This branch runs only while isfire is false, so damage doubles at most once per
                // enable, from 20 to 40.
                damage=2*damage;
                imageobj.transform.localScale=new Vector3(imageobj.transform.localScale.x*1.2f,imageobj.transform.localScale.y*1.2f,0);
                isfire=true;
                unfreezebullet=true;
                anim.SetBool("befired",true);
            }
        }
    }
}
