/*
 * Builds a bucket-wearing zombie whose bucket adds luzhangHP on top of maxHP. Start may roll a
 * stronger variant. Update compares HP with maxHP each frame to crack the bucket sprite and to
 * throw off the bucket, arm and head as props through poolscp. OnTriggerEnter2D plays a metal hit
 * sound only while the bucket still holds HP.
 */
using UnityEngine;

public class Tietong : AllZombies
{  
    public float Superposs;
    public float thisposs;
    //铁桶附加血量
    public float luzhangHP;
    //失去铁桶后获得的新血量上限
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
    public Sprite redeyes;
    public Sprite broke1;
    public Sprite broke2;
    public GameObject Redeyeeat;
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
        thisposs=Random.Range(0f,1f);
        //以一定几率头变红
        if(thisposs<Superposs)
        {
            maxHP*=2;
            //血量翻倍，移速翻倍
            luzhangHP*=2;
            origionspeed*=2;
            slowspeed*=2;
            headspr.sprite = redeyes;
            Eatdamage=160;
            //攻击速度加快1.2倍，攻击力提高，生命值翻倍
            animspeednormol*=1.2f;
            animspeedslowed*=1.2f;
        }
        HPzom=maxHP+luzhangHP;
    }
    protected override void Update()
    {
        base.Update();
        if(HPzom>maxHP&&luzhang!=null&&luzhangspr!=null)
        {
            // Bucket thirds: with maxHP 270 and luzhangHP 1100 (1370 in total), broke1 shows from
            // 1003.3 down to above 636.7, broke2 from 636.7 down to 270, and at 270 the bucket
            // falls as prop 7.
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
            poolscp.CreateThrowthing(luzhangpos.position,7);
        }
        if(HPzom<maxHP/2&&arm!=null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position,1);
        }
        if(HPzom<=0&&head!=null&&diekind==0)
        {
            Destroy(head.gameObject);
            // The boosted Eatdamage of 160 exceeds 70, so the strong variant drops head prop 3.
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
    private void OnTriggerEnter2D(Collider2D other) {
        base.OnTriggerEnter2D(other); 
        //如果碰到的是子弹
        if(other.gameObject.layer==LayerMask.NameToLayer("PlantBullet"))
        {
            trueBullet thisbullet=other.gameObject.GetComponent<trueBullet>();
            // HPzom>maxHP means the bucket still absorbs damage; after it falls, bullet hits are
            // silent.
            if(!thisbullet.unfreezebullet&&!thisbullet.cangothroughzom&&HPzom>maxHP)
            {
                SoundYinxiao.InstanceYinxiao.HittietongAudio();
            }
        }
    }
  
}
