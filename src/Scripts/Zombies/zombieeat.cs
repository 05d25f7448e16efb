/*
 * Moves a pooled attack object at Speed and damages plants or summons it touches. A non-piercing
 * object hits once and returns to its pool on first contact. A piercing object damages every plant
 * it enters and leaves by timer. ReturnPool either releases into pool, which must be assigned from
 * outside, or destroys objects marked special.
 */
using UnityEngine;
using UnityEngine.Pool;

//攻击类僵尸生成的用来攻击的游戏物体（头、僵尸相关物体等等）
//原则上是僵尸生成的碰到以后会攻击植物的游戏物体都可以用此脚本控制（例如：飞镖，普生特抛投物等等）

public class zombieeat : MonoBehaviour
{
    public float EatDamage;
    public BoxCollider2D Coll;
    public Rigidbody2D Rb;
    public float Speed=-1f;
    private AllPlants thisplant;
    private bool hasreturnpool;
    private bool hascausedamage;
    //只攻击一次
    public float disappeartime;
    //销毁时间
    public bool notsound;
    //是否没有声音，例如伽名太刀不会发出音效
    public bool cangouthroughplants;
    //四大天王-地不接 可穿透植物
    public bool special;
    //是否会直接被Destroy掉，而不是放进对象池里
    public bool canlastlong;
    //不会马上消失在地图上，用于凋亡二人等随地图移动类的攻击脚本
    public ObjectPool<GameObject> pool;//先由僵尸生成单子创建对象池，这里的值从僵尸生成的单子中获取
    // Start is called before the first frame update
    protected virtual void Start()
    {
        Coll=GetComponent<BoxCollider2D>();
        Rb=GetComponent<Rigidbody2D>();
        Rb.velocity=new Vector2(Speed,0);
        if(!canlastlong)
        {
            CancelInvoke("ReturnPool");//OnEnable 已经排过一次
            Invoke("ReturnPool",disappeartime);
        }
    }

    private void OnEnable() {
        hasreturnpool=false;
        hascausedamage=false;
        // Rb may be unset on the first enable, before Start fetches it, so this velocity mainly
        // serves objects reused from the pool.
        if(Rb!=null)
        {
            Rb.velocity=new Vector2(Speed,0);
        }
        // canlastlong objects get no timer, so here only a non-piercing hit returns them.
        if(!canlastlong)
        {
            Invoke("ReturnPool",disappeartime);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.layer==LayerMask.NameToLayer("plants")||other.gameObject.layer==LayerMask.NameToLayer("Zhaohuanwu"))
    {
    //如果不能穿透植物并且没有攻击过植物
        if(!cangouthroughplants&&!hascausedamage)
        {
            thisplant = other.gameObject.GetComponent<AllPlants>();
            if(thisplant!=null)
            {
                thisplant.HP -= EatDamage;
                hascausedamage = true;
                thisplant.alpha=0.4f;
            }
            //防止多次处理,虽然攻击一次以后会直接被销毁
            if(!hasreturnpool)
            {
                // The object returns to the pool even when the contact carries no AllPlants
                // component.
                hasreturnpool=true;
                ReturnPool();
                CancelInvoke("ReturnPool");
            }
        }
        if(cangouthroughplants)
        {   
            //第一个是地不接  可穿透植物
            thisplant = other.gameObject.GetComponent<AllPlants>();
            if(thisplant!=null)
            {
                thisplant.HP -= EatDamage;
                thisplant.alpha=0.4f;
            }
        }  
    }

    }
    
    public void ReturnPool()
    {
        thisplant=null;
        if(!special)
        {
            // Sound plays only for damage strictly between 1 and 500.
            if(EatDamage<500f&&EatDamage>1f&&!notsound)
            {
                SoundYinxiao.InstanceYinxiao.ZombieeatAudio();
            }
            pool.Release(gameObject);
        }
        else
        {
            Destroy(gameObject); 
        }
    }
}
