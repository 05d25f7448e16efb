/*
 * Pooled homing bullet for the final attack, with its mode drawn from weighted odds. Start turns
 * the inspector weights into a cumulative table once per instance. Each activation draws a mode
 * and copies that mode's effect flags from the parallel per-mode arrays, which need an entry for
 * every mode. Update spins the image, checks bounds, retargets to the pool's LeftMaxZombie and
 * steers. HitChasingZombie spawns a piercing projectile or applies damage and effects, then
 * releases the object to pool.
 */
using UnityEngine;
using UnityEngine.Pool;

public class Maoweicaozuizhong : MonoBehaviour//猫薇草最终攻击
{
    
    public bool haszombie;
    public bool isone;
    public bool istwo;
    public float moveSpeed=5f;//猫薇草子弹移动速度
    private float rotationSpeed=270f;//图像的旋转速度
    public int mode;//猫薇草子弹种类
    /// <summary>
    /// Holds raw weights in the inspector; after Start each entry is the running total of
    /// normalized weights, so the last one is 1.
    /// </summary>
    public float[] cumulativeProbabilities;//每一个种类猫薇草子弹由随机数产生的概率赋值槽
    private float wholeweight;//所有种类的总和，用于算概率
    public GameObject ChasingZombie;//猫薇草追踪的僵尸
    private AllZombies thiszombiescp;
    public GameObject imageobj;//猫薇草的image子物体
    public SpriteRenderer sprite;//猫薇草的spriterender
    public Sprite[] modesprite;//每一个种类猫薇草子弹的sprite
    public float[] damage;//每一个种类猫薇草子弹的攻击力
    public bool[] rotationbullet;//每一个种类猫薇草子弹是否暗转
    public bool[] slowbullet;//每一个种类猫薇草子弹是否有减速
    public bool[] freezebullet;
    public bool[] unfreezebullet;
    public bool[] xuanyunbullet;
    public bool[] jituibullet;
    public bool[] huangyoubullet;//猫薇草子弹的黄油伤害
    public bool[] chuantoubullet;
    public GameObject[] modeaoe;//每一个种类猫薇草子弹碰撞后产生的爆炸特效

    public GameObject[] truechuantoubullet;
    public bool canslow;
    public bool canfreeze;
    public bool canunfreeze;
    public bool canxuanyun;
    public bool canjitui;
    public bool canhuangyou;
    public bool canchuantou;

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
        poolscp=GameObject.Find("MaoweicaoPool(Clone)").GetComponent<MaoweicaoPool>();
        upmaxy=GameObject.Find("upmax").transform.position.y+3f;
        downmaxy=GameObject.Find("downmax").transform.position.y-3f;
        leftmaxx=GameObject.Find("leftmax").transform.position.x-3f;
        rightmaxx=GameObject.Find("lastground").transform.position.x+3f;
        //获得猫薇草种类的概率池
        for(int i=0;i<cumulativeProbabilities.Length;i++){//获得数组的总量，用于保证概率之和为1
            wholeweight+=cumulativeProbabilities[i];
        }
        cumulativeProbabilities[0]/=wholeweight;
        for(int i=1;i<cumulativeProbabilities.Length;i++){//把不含累计地的变为含累计的，累计算法就好比把每一个种类按1/wholeweight的人数相抱在一起，就形成了长链
            cumulativeProbabilities[i]/=wholeweight;
            cumulativeProbabilities[i]+=cumulativeProbabilities[i-1];
        }
        // The first OnEnable runs before Start and draws from the raw weights; cancelling its
        // scheduled piercing hit and calling OnEnable again leaves only the draw from the finished
        // table.
        CancelInvoke("HitChasingZombie");//OnEnable 已经按没算好的概率排过一次
        OnEnable();
    }
    //2.启动的时候获得猫薇草种类，并给边界赋值
    private void OnEnable(){
        // Flags are cleared first because a pooled object keeps the previous mode's values.
        canslow=false;
        canfreeze=false;
        canunfreeze=false;
        canxuanyun=false;
        canjitui=false;
        canhuangyou=false;
        canchuantou=false;
        mode=GenerateRandomNumber();
        // Spinning modes leave the image child turned, so it is reset here.
        imageobj.transform.rotation=new Quaternion(0,0,0,1);
        sprite.sprite=modesprite[mode];
        if(slowbullet[mode]){
            canslow=true;
        }
        if(freezebullet[mode]){
            canfreeze=true;
        }
        if(unfreezebullet[mode]){
            canunfreeze=true;
        }
        if(xuanyunbullet[mode]){
            canxuanyun=true;
        }
        if(jituibullet[mode]){
            canjitui=true;
        }
        if(huangyoubullet[mode]){
            canhuangyou=true;
        }
        // Piercing modes do not wait for contact: the hit fires 0.1 s after activation, whatever
        // the target.
        if(chuantoubullet[mode]){
            canchuantou=true;
            Invoke("HitChasingZombie",0.1f);
        }
    }
    void Update()
    {
        if(rotationbullet[mode]){
            imageobj.transform.Rotate(Vector3.forward,rotationSpeed*Time.deltaTime);
        }
        if(transform.position.x>rightmaxx||transform.position.x<leftmaxx||transform.position.y>upmaxy||transform.position.y<downmaxy){
            Returnpool();
        }
        if(ChasingZombie==null){//没有僵尸进来的时候就锁定最左端的僵尸
            GetDesZom(poolscp.LeftMaxZombie);
        }
        if(ChasingZombie!=null){
            if(thiszombiescp!=null){
                if(thiszombiescp.isbeingintheair||thiszombiescp.HPzom<=0f){
                    GetDesZom(poolscp.LeftMaxZombie);
                }
            }
            // Aims 0.25 below the target's pivot, while the hit test below measures to the pivot
            // itself.
            Vector3 direction=new Vector3(ChasingZombie.transform.position.x,ChasingZombie.transform.position.y-0.25f,0)-transform.position;
            RaycastHit2D hit=Physics2D.Raycast(transform.position,direction.normalized,30f);//检测是否有遮挡物
            // When the ray hits nothing, the bullet moves only if the target is beyond x 15;
            // otherwise it stays put this frame.
            if(hit.collider!=null)
            {
                direction.Normalize();//给direction变量归一化
                float rotationZ=Mathf.Atan2(direction.y,direction.x)*Mathf.Rad2Deg;
                Quaternion rotation=Quaternion.Euler(new Vector3(0,0,rotationZ));
                transform.rotation=rotation;
                // Within 0.5 it hits; otherwise local right, now facing the target, carries it
                // forward at moveSpeed.
                if(Vector2.Distance(gameObject.transform.position,ChasingZombie.transform.position)<0.5f){//命中
                    HitChasingZombie();
                }else{//追踪
                    hitVelocity=Vector3.right*moveSpeed;
                    hitDirection=direction;
                    transform.Translate(Vector3.right*moveSpeed*Time.deltaTime);
                }
            }else{
                if(ChasingZombie.transform.position.x>15f){
                    direction.Normalize();//给direction变量归一化
                    float rotationZ=Mathf.Atan2(direction.y,direction.x)*Mathf.Rad2Deg;
                    Quaternion rotation=Quaternion.Euler(new Vector3(0,0,rotationZ));
                    transform.rotation=rotation;
                    transform.Translate(Vector3.right*moveSpeed*Time.deltaTime);//没有遮挡物不需要后续的帧前更随
                    return;
                }
            }    
        }
    }
    public void GetDesZom(GameObject thiszombie){
        ChasingZombie=thiszombie;
        thiszombiescp=null;
        // Targets at x 15 or beyond are chased but get no AllZombies reference, so they take no
        // damage and skip the airborne and death checks.
        if(thiszombie!=null&&thiszombie.transform.position.x<15f){
            thiszombiescp=thiszombie.GetComponent<AllZombies>();
        }
    }
    /// <summary>
    /// Returns the first index whose running total exceeds a draw in [0,1], e.g. with 0.5, 0.75,
    /// 1.0 a draw of 0.6 picks index 1; a draw no total exceeds falls back to the last index.
    /// </summary>
    private int GenerateRandomNumber(){
        //获得概率池的数字
        float random=Random.Range(0f,1f);
        for(int i=0;i<cumulativeProbabilities.Length;i++){
            //每次调用程序时查看random是否小于概率池，如果小于，就调用该对象名称
            if(random<cumulativeProbabilities[i]){
                return i;
            }
        }
        return cumulativeProbabilities.Length-1;
    }
    //碰撞
    public void HitChasingZombie(){
        // A piercing bullet passes its last stored direction to the spawned MaoweicaoAoe object,
        // which travels on at its own hitVelocity; no damage is dealt here.
        if(canchuantou){
            if(truechuantoubullet[mode]!=null){
                GameObject thisbullet=Instantiate(truechuantoubullet[mode],transform.position,Quaternion.identity);
                thisbullet.GetComponent<MaoweicaoAoe>().hitDirection=hitDirection;
            }
        }else{
            // The non-piercing explosion gets a zero direction, so MaoweicaoAoe leaves it still
            // and unrotated.
            if(modeaoe[mode]!=null){
                GameObject aoe=Instantiate(modeaoe[mode],transform.position,Quaternion.identity);
                aoe.GetComponent<MaoweicaoAoe>().hitDirection=new Vector2(0,0);
            }
            // Effects need a target reference and an enabled collider; damage and Hitbullet come
            // first, then each enabled effect, with freeze lasting 5.
            if(thiszombiescp!=null&&thiszombiescp.coll.enabled){
                thiszombiescp.HPzom-=damage[mode];
                thiszombiescp.Hitbullet(canslow);
                if(canslow){//如果该猫薇草立刻减速的话，就可以减速猫薇草pool对象锁定的僵尸
                    thiszombiescp.HitSlowBullet();
                }
                if(canfreeze){
                    thiszombiescp.HitFreezeBullet(5f);
                }
                if(canunfreeze){
                    thiszombiescp.HitUnfreesebullet();
                }else{
                    thiszombiescp.diekind=0;
                }
                if(canxuanyun){
                    thiszombiescp.HitXuanyunBullet();
                }
                if(canhuangyou){
                    thiszombiescp.HitButter();
                }
                if(canjitui){
                    if(thiszombiescp.canbejitui){
                        thiszombiescp.isbeingjitui=true;
                    }
                }
            }
        }
        Returnpool();
    }
    //0.归还
    public void Returnpool(){
        pool.Release(gameObject);
    }
}
