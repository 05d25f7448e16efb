/*
 * Runs a two-phase zombie that carries a door, read through its Door component. While the door has
 * HP the zombie acts normally. When the door breaks it is thrown off as a prop, and on the next
 * frame the zombie stops in a puzzled state. In that state its control effects are turned off, its
 * HP is parked in thistimeHP, 30000 is added and a question-mark object is shown. Changemode then
 * either wakes it enraged or, if its HP is gone, plays the death animation.
 */
using UnityEngine;

public class Erye : AllZombies
{
    //二爷二阶段
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;
    public GameObject yanjing;
    public GameObject men;
    public Door baozhi;
    public GameObject wenhao;
    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer yanjingspr;
    private SpriteRenderer menspr;
    public Transform headpos;
    public Transform handpos;
    public Transform menposs;
    public Transform wenhaopos;
    public Sprite redeyes;
    public GameObject Redeyeeat;
    public bool dooronce;
    public bool isfufu;
    //二人是否是同时出现的
    public float thistimeHP;
    public float superposs;
    private GameObject thiswenhao;
    protected override void Start()
    {
        base.Start();
        armspr =arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();   
        headspr = head.GetComponent<SpriteRenderer>();   
        mouthspr = mouth.GetComponent<SpriteRenderer>();    
        yanjingspr = yanjing.GetComponent<SpriteRenderer>();
        menspr = men.GetComponent<SpriteRenderer>();
        armspr.sortingOrder  = -(int)orderinlayer+5;
        handspr.sortingOrder = -(int)orderinlayer+6;
        headspr.sortingOrder = -(int)orderinlayer+2;
        mouthspr.sortingOrder = -(int)orderinlayer+3;
        yanjingspr.sortingOrder = -(int)orderinlayer+3;
        menspr.sortingOrder = -(int)orderinlayer+4;
        baozhi=men.GetComponent<Door>();
        HPzom=maxHP; 
        // With chance superposs the door starts with a single HP.
        if(Random.Range(0f,1f)<superposs)
        {
            baozhi.HP=1;
        }   
    }
    //判断一下是否执行第二阶段
    protected override void Update()
    {    
        base.Update();
        // Destroy takes effect at the end of the frame, so men only reads as null from the next
        // frame, when the puzzled block below runs.
        if(baozhi.HP<=0&&men!=null)
        {
            Destroy(men.gameObject);
            if(isfufu)
            {
                //如果是附体则生成附体门板
                poolscp.CreateThrowthing(menposs.position,11);
            }
            else
            {
                poolscp.CreateThrowthing(menposs.position,10);
            }
        }
        // dooronce makes this run once; the 30000 buffer lifts HP far above maxHP/2 and zero while
        // puzzled, for example 800 at door loss becomes 30800, and Changemode later sets 1600.
        if(men==null&&!dooronce&&HPzom>0)
       //门板没了的时候确认状态
        {
            Xuanyuntimes=0;
            canbefreezed=false;
            canbejitui=false;
            canbepush=false;
            canbexuanyun=false;
            Freezetimes=0;
            Slowtimes=0;
            origionspeed=0;
            slowspeed=0;
            anim.SetBool("puzzled",true);
            isidling=true;
            anim.speed=1;
            thistimeHP=HPzom;
            thiswenhao=Instantiate(wenhao,wenhaopos.position,Quaternion.identity);
            HPzom+=30000f;
            dooronce=true;
        }
        if(HPzom<maxHP/2&&arm!=null)
       {
           Destroy(arm.gameObject);
           poolscp.CreateThrowthing(handpos.position,14);
       }
       if(HPzom<=0&&head!=null&&diekind==0)
       //头没了才算结束，要不然会出现身体不会再生，行动的谜之Bug,而且门上如果也带HP计数有点离谱
       {
           Destroy(head.gameObject);
           Destroy(yanjing.gameObject);
           poolscp.CreateThrowthing(headpos.position,12);
           // Prop 13 goes out only while canbefreezed is still set, which the door-loss step
           // clears.
           if(canbefreezed)
           //冻结效果也能跟到下一阶段不用重复计算
           {
            poolscp.CreateThrowthing(headpos.position,13);
           }
           else
           {
            poolscp.CreateThrowthing(headpos.position,15);
           }
           if(thiswenhao!=null)
           {
            Destroy(thiswenhao.gameObject);
           } 
       }
        // A zombie killed with its door intact drops the door here; baozhi.HP>0 keeps this apart
        // from the drop above, where the door itself broke.
        if(HPzom<=0&&men!=null&&diekind==0&&baozhi.HP>0)
        {
            Destroy(men.gameObject);
            if(isfufu)
            {
                //如果是附体则生成附体门板
                poolscp.CreateThrowthing(menposs.position,11);
            }
            else
            {
                poolscp.CreateThrowthing(menposs.position,10);
            }
        }
        if(Xuanyuntimes<=0)
            {
            isxuanyun=false;
            }
    }
    public float angryspeed=0.78f;
    /// <summary>
    /// If HP survived the puzzled phase, HP becomes twice the parked value, speed and slow speed
    /// both become angryspeed, animations run at 2.5, and knockback, push and stun work again while
    /// freezing stays off.
    /// </summary>
    public void Changemode()
    {
        if(HPzom>0)
        {
        isidling=false;
        headspr.sprite=redeyes;
        Eatdamage=3000f;
        HPzom=thistimeHP*2;
        //激活怒态，并且掉头失去房子
        origionspeed=angryspeed;
        canbejitui=true;
        canbepush=true;
        canbexuanyun=true;
        slowspeed=angryspeed;
        animspeednormol=2.5f;
        animspeedslowed=2.5f;
        anim.SetBool("puzzled",false);
        //回复行动，失去地不接技能的免疫
        }
        else
        {
            anim.SetBool("die",true);
            isidling=true;
            if(thiswenhao!=null)
            {
                Destroy(thiswenhao.gameObject);
            }
            //否则变成死亡状态
        }

    }
}
