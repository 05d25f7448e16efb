/*
 * Builds a zombie with an extra HP layer, luzhangHP, carried on top of maxHP. The layer's sprite
 * cracks in thirds, and the layer is thrown off as prop 6 once HP falls to maxHP. The arm and head
 * props follow at half and zero HP. Alongside this, a self-rescheduling timer flips radious
 * between 0 and 0.3.
 */
using UnityEngine;

public class Zhizhang : AllZombies
{  
    public float Superposs;
    public float thisposs;
    //铁桶附加血量
    public float luzhangHP;
    //失去铁桶后获得的新血量上限
    public float eattime;
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;
    public GameObject luzhang;
    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer luzhangspr;
    public Transform headpos;
    public Transform handpos;
    public Transform luzhangpos;
    public Sprite broke1;
    public Sprite broke2;
    protected override void Start()
    {
        base.Start();
        armspr =arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();   
        headspr = head.GetComponent<SpriteRenderer>();   
        mouthspr = mouth.GetComponent<SpriteRenderer>();    
        luzhangspr = luzhang.GetComponent<SpriteRenderer>();
        armspr.sortingOrder  = -(int)orderinlayer+4;
        handspr.sortingOrder = -(int)orderinlayer+5;
        headspr.sortingOrder = -(int)orderinlayer+2;
        mouthspr.sortingOrder = -(int)orderinlayer+3;
        luzhangspr.sortingOrder = -(int)orderinlayer+3;
        // radious starts at 0, and the first flip comes after 10 to 20 seconds.
        radious=0;
        HPzom=maxHP+luzhangHP;
        eattime=Random.Range(10f,20f);
        Invoke("Eatanddonteat",eattime);
    }
    protected override void Update()
    {
        base.Update();
        if(HPzom>maxHP&&luzhang!=null&&luzhangspr!=null)
        {
            // With maxHP 200 and luzhangHP 300, broke1 covers 400 down to above 300, and broke2
            // covers 300 down to 200.
            if(HPzom<=maxHP+luzhangHP/3*2&&HPzom>maxHP+luzhangHP/3)
            {
                luzhangspr.sprite=broke1;
            }
            if(HPzom<=maxHP+luzhangHP/3)
            {
                luzhangspr.sprite=broke2;
            }
        }
        if(HPzom<=maxHP&&luzhang!=null)
        {
            Destroy(luzhang.gameObject);
            poolscp.CreateThrowthing(luzhangpos.position,6);
        }
        if(HPzom<maxHP/2&&arm!=null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position,1);
        }
        if(HPzom<=0&&head!=null&&diekind==0)
        {
            Destroy(head.gameObject);
            poolscp.CreateThrowthing(headpos.position,2);
        }
    }
    /// <summary>
    /// Each call flips radious and schedules the next call: 0.3 lasts 4 to 8 seconds and 0 lasts 8
    /// to 16 seconds, and nothing here cancels the chain.
    /// </summary>
    private void Eatanddonteat()
    {
        if(radious==0)
        {
            radious=0.3f;
            eattime=Random.Range(4f,8f);
        }
        else
        {
            radious=0f;
            eattime=Random.Range(8f,16f);
        }
        Invoke("Eatanddonteat",eattime);
    }
}
