/*
 * Builds a zombie whose extra HP layer, zhuantouHP, sits on top of maxHP. Each frame Update
 * compares HP with maxHP to crack the layer's sprite in thirds and throw it off as prop 9. It then
 * drops the arm below half HP and the head at zero HP.
 */
using UnityEngine;

public class Zhuantou : AllZombies
{  
    //附加血量
    public float zhuantouHP;
    //失去附加血量后获得的新血量上限
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;
    public GameObject zhuantou;
    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer zhuantouspr;
    public Transform headpos;
    public Transform handpos;
    public Transform zhuantoupos;
    public Sprite broke1;
    public Sprite broke2;
    protected override void Start()
    {
        base.Start();
        armspr =arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();   
        headspr = head.GetComponent<SpriteRenderer>();   
        mouthspr = mouth.GetComponent<SpriteRenderer>();    
        zhuantouspr = zhuantou.GetComponent<SpriteRenderer>();
        armspr.sortingOrder  = -(int)orderinlayer+5;
        handspr.sortingOrder = -(int)orderinlayer+6;
        headspr.sortingOrder = -(int)orderinlayer+2;
        mouthspr.sortingOrder = -(int)orderinlayer+3;
        zhuantouspr.sortingOrder = -(int)orderinlayer+4;
        HPzom=maxHP+zhuantouHP;
    }
    protected override void Update()
    {
        base.Update();
        if(HPzom>maxHP&&zhuantou!=null&&zhuantouspr!=null)
        {
            // With maxHP 300 and zhuantouHP 900, broke1 shows from 900 down to above 600, and
            // broke2 from 600 down to 300.
            if(HPzom<=maxHP+zhuantouHP/3*2&&HPzom>maxHP+zhuantouHP/3)
            {
                zhuantouspr.sprite=broke1;
            }
            if(HPzom<=maxHP+zhuantouHP/3)
            {
                zhuantouspr.sprite=broke2;
            }
        }
        // Losing the layer turns on canbexuanyun.
        if(HPzom<=maxHP&&zhuantou!=null)
        {
            Destroy(zhuantou.gameObject);
            poolscp.CreateThrowthing(zhuantoupos.position,9);
            canbexuanyun=true;
        }
        if(HPzom<maxHP/2&&arm!=null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position,1);
        }
        if(HPzom<=0&&head!=null&&diekind==0)
        {
            Destroy(head.gameObject);
            // Head prop 3 goes out when Eatdamage exceeds 70, otherwise prop 2.
            if(Eatdamage>70f)
            {
                poolscp.CreateThrowthing(headpos.position,3);
            }
            else
            {
                poolscp.CreateThrowthing(headpos.position,2);
            }
        }
    }
    
    /// <summary>
    /// Adds nothing beyond the base trigger handling.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        base.OnTriggerEnter2D(other); 
    }
}
