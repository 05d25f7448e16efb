/*
 * Controls a small zombie that can enter by being thrown in. Start picks a run-in speed from its
 * distance to the object named leftground. Update keeps pushing it left at that speed until
 * Endgoing runs or it is blown into the air. HP thresholds throw off its hand and head.
 */
using UnityEngine;

public class Xiaoguijiangshi : AllZombies
{
    public GameObject thisjudge;
    private JudgeIntheair thisjudgescp;
    public GameObject head;
    public GameObject mouth;
    public GameObject hand;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer handspr;
    public Transform handpos;
    public Transform headpos;
    //这个僵尸在一开始是否有那个爬上来的动画
    public bool isthrow;
    public bool isbeingthrow;
    private GameObject leftmaxground;
    public float throwspeed;
    //这个控制在最左边范围刷的小鬼加了速，在其他地方刷的正常刷
    public bool specialland;
    protected override void Start()
    {
        base.Start();
        radious=Random.Range(0.25f,0.31f);
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr.sortingOrder =-(int)orderinlayer+1;
        mouthspr.sortingOrder =-(int)orderinlayer+2;
        handspr.sortingOrder =-(int)orderinlayer+1;
        thisjudgescp=thisjudge.GetComponent<JudgeIntheair>();
        HPzom=maxHP;
        leftmaxground=GameObject.Find("leftground");
        // The speed is the horizontal gap less 3.2, capped at 6: spawning at x=8 with leftground
        // at x=-1 gives 5.8, while x=12 gives 7.8, capped to 6.
        throwspeed=transform.position.x-leftmaxground.transform.position.x-3.2f;
        if(throwspeed>6)
        {
            throwspeed=6f;
        }
        //入侵出现的速度，刚好根据与最左边的最大距离设置
        if(isthrow)
        {
            thisjudge.SetActive(true);
            anim.SetBool("isthrow",true);
            isbeingthrow=true;
            if(specialland)
            {
                // The random bonus is added after the cap, so with specialland the speed can reach
                // 6.5.
                throwspeed+=Random.Range(0f,0.5f);
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        // beblowed on the JudgeIntheair child marks the zombie airborne, which also stops the
        // forced velocity below.
        if(thisjudgescp.beblowed)
        {
            isbeingintheair=true;
        }
        if(HPzom<=100&&hand!=null)
        {
            Destroy(hand.gameObject);
            poolscp.CreateThrowthing(handpos.position,28);
        }
        if(HPzom<=0&&head!=null&&diekind==0)
        {
            Destroy(head.gameObject);
            poolscp.CreateThrowthing(headpos.position,27);
        }
        if(isbeingthrow&&!isbeingintheair)
        {
            rb.velocity = new Vector2(-throwspeed,0);
        }
    }
    /// <summary>
    /// Landed turns the collider back on; CheckEnableColl does the same as a fallback if it is
    /// still off.
    /// </summary>
    public void Landed()
    {
        anim.SetBool("landed",true);
        anim.SetBool("idle",false);
        coll.enabled=true;
    }
    public void Endgoing()
    {
        isbeingthrow=false;
    }
    //防止检查出现Bug导致无法攻击
    public void CheckEnableColl()
    {
        if(!coll.enabled)
        {
            coll.enabled=true;
            Debug.Log("check");
        }
    }
}
