/*
 * Pooled homing bullet for the normal attack. Each activation rolls one of three modes and shows
 * its sprite. Every frame Update checks the play bounds, swaps a lost or unusable target for the
 * pool's LeftMaxZombie, then turns toward the target and moves onto it. Within 0.5 it calls
 * HitChasingZombie, which deals the mode's damage and releases the object to pool, the ObjectPool
 * the spawner assigns.
 */
using UnityEngine;
using UnityEngine.Pool;

public class MaoweicaoCommomBullet : MonoBehaviour//猫薇草正常普攻
{
    public bool haszombie;//该僵尸的状态
    public bool isone;
    public bool istwo;
    public float moveSpeed=7f;//该猫薇草子弹自己的移动速度
    public int mode;//该猫薇草子弹的种类
    private float thistimerandom;
    public GameObject ChasingZombie;//被追踪的僵尸
    private AllZombies thiszombiescp;
    private SpriteRenderer sprite;//该子弹的sprite
    public Sprite[] modesprite;//子弹种类及对应的sprite
    public GameObject modeaoe;//子弹种类及对应的爆炸aoe

//追踪猫薇子弹的碰撞特效位移
    private Vector3 hitVelocity;
    private Vector3 hitDirection;
    public ObjectPool<GameObject> pool;
    private float upmaxy;
    private float downmaxy;
    private float rightmaxx;
    private float leftmaxx;
    private MaoweicaoPool poolscp;
 	void Start() {
        sprite=GetComponent<SpriteRenderer>();
        poolscp=GameObject.Find("MaoweicaoPool(Clone)").GetComponent<MaoweicaoPool>();
        // Bounds sit 3 units beyond the upmax, downmax, leftmax and lastground markers; leaving
        // them releases the bullet to the pool.
        upmaxy=GameObject.Find("upmax").transform.position.y+3f;
        downmaxy=GameObject.Find("downmax").transform.position.y-3f;
        leftmaxx=GameObject.Find("leftmax").transform.position.x-3f;
        rightmaxx=GameObject.Find("lastground").transform.position.x+3f;
        // OnEnable already ran before Start on first activation, so this call rolls the mode a
        // second time.
        OnEnable();
    }
    //2.启动的时候获得
    private void OnEnable(){
        thistimerandom=Random.Range(0f,1f);
        // Mode odds: below 0.8 gives mode 0 (80%), below 0.995 mode 1 (19.5%), the rest mode 2
        // (0.5%).
        if(thistimerandom<0.8f){
            mode=0;
        }else if(thistimerandom<0.995){
            mode=1;
        }else{
            mode=2;
        }

        if(sprite==null){
            sprite=GetComponent<SpriteRenderer>();
        }
        sprite.sprite=modesprite[mode];
    }
    //3.执行完动作后返回
    void Update()
    {
        if(transform.position.x>rightmaxx||transform.position.x<leftmaxx||transform.position.y>upmaxy||transform.position.y<downmaxy){
            Returnpool();
        }
        if(ChasingZombie!=null){
            if(ChasingZombie.transform.position.y>20f){
                GetDesZom(poolscp.LeftMaxZombie);
            }
        }
        if(thiszombiescp!=null){
            // Airborne or dead targets are swapped for the leftmost zombie; if that is null, the
            // null check below retries it next frame.
            if(thiszombiescp.isbeingintheair||thiszombiescp.HPzom<=0f){
                GetDesZom(poolscp.LeftMaxZombie);
            }
        }
        if(ChasingZombie==null){
            GetDesZom(poolscp.LeftMaxZombie);
        }
        if(ChasingZombie!=null){
            Vector3 direction=ChasingZombie.transform.position-transform.position;
            RaycastHit2D hit=Physics2D.Raycast(transform.position,direction.normalized,30f);//检测是否有遮挡物
            // Only when the ray toward the target hits some collider within 30 units does the
            // bullet turn and move; local right then faces the target.
            if(hit.collider!=null)
            {
                direction.Normalize();//给direction变量归一化
                float rotationZ=Mathf.Atan2(direction.y,direction.x)*Mathf.Rad2Deg;
                Quaternion rotation=Quaternion.Euler(new Vector3(0,0,rotationZ));
                transform.rotation=rotation;
                if(Vector2.Distance(gameObject.transform.position,ChasingZombie.transform.position)<0.5f){//命中
                    HitChasingZombie();
                }else{//追踪
                    hitVelocity=Vector3.right*moveSpeed;
                    hitDirection=direction;
                    transform.Translate(Vector3.right*moveSpeed*Time.deltaTime);
                }
            }
        }
            // For a target beyond x 15 the bullet keeps moving along the last stored direction at
            // moveSpeed, even when the ray found nothing.
            if(ChasingZombie!=null&&ChasingZombie.transform.position.x>15f){
                transform.Translate(hitDirection*hitVelocity.magnitude*Time.deltaTime);
                return;
            }
    }
    public void GetDesZom(GameObject thiszombie){
        ChasingZombie=thiszombie;
        thiszombiescp=thiszombie!=null?thiszombie.GetComponent<AllZombies>():null;
    }
    public void HitChasingZombie(){
        // Damage needs an enabled target collider; alpha below 1 becomes 0.5, above 1 becomes 1.1,
        // exactly 1 is left. Mode 0 deals 20, mode 1 deals 20 and stuns, mode 2 deals 1800.
        if(thiszombiescp!=null&&thiszombiescp.coll.enabled){
            if(thiszombiescp.alpha<1f){
                thiszombiescp.alpha=0.5f;
            }else if(thiszombiescp.alpha>1f){
                thiszombiescp.alpha=1.1f;
            }

            if(mode==0){
                thiszombiescp.HPzom-=20;
            }
            if(mode==1){
                thiszombiescp.HPzom-=20;
                thiszombiescp.HitXuanyunBullet();
            }
            if(mode==2){
                thiszombiescp.HPzom-=1800;
            }
        }
        // The mode 2 explosion spawns even when no target took damage.
        if(mode==2){
            Instantiate(modeaoe,transform.position,Quaternion.identity);
        }
        Returnpool();
    }
    //0.归还
    public void Returnpool(){
        pool.Release(gameObject);
    }
}
