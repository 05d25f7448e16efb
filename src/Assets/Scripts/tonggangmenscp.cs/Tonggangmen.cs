/*
 * Zombie carrying a luzhang and a men object that has its own Door HP. HPzom starts at maxHP +
 * luzhangHP, so the luzhang share is used up first. Update swaps the luzhang sprite in thirds,
 * then drops the luzhang at maxHP, the arm below half maxHP and the head at zero, each as a pooled
 * thrown piece. The men breaks off when its Door HP reaches zero or when the zombie dies with
 * diekind 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tonggangmen : AllZombies
{
    public float Superposs;
    public float thisposs;
    public float luzhangHP;
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;
    public GameObject luzhang;
    public GameObject men;
    public Door tiemen;
    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer luzhangspr;
    private SpriteRenderer menspr;
    public Transform headpos;
    public Transform handpos;
    public Transform luzhangpos;
    public Transform menposs;
    public Sprite redeyes;
    public Sprite broke1;
    public Sprite broke2;
    public GameObject Redeyeeat;
    protected override void Start()
    {
        base.Start();
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();
        luzhangspr = luzhang.GetComponent<SpriteRenderer>();
        menspr = men.GetComponent<SpriteRenderer>();
        armspr.sortingOrder = -(int)orderinlayer + 4;
        handspr.sortingOrder = -(int)orderinlayer + 5;
        headspr.sortingOrder = -(int)orderinlayer + 1;
        mouthspr.sortingOrder = -(int)orderinlayer + 2;
        luzhangspr.sortingOrder = -(int)orderinlayer + 3;
        menspr.sortingOrder = -(int)orderinlayer + 4;
        thisposs = Random.Range(0f, 1f);
        // The Door found on men replaces any tiemen set in the inspector, and its HP is tracked
        // separately from HPzom.
        tiemen = men.GetComponent<Door>();
        HPzom = maxHP+luzhangHP;
    }
    protected override void Update()
    {
        base.Update();
        // Checked every frame; the men != null test stops the drop from repeating once Destroy has
        // taken effect.
        if(tiemen.HP<=0 && men!=null)
        {
            Destroy(men.gameObject);
            poolscp.CreateThrowthing(menposs.position, 16);
        }
        if (HPzom > maxHP )
        {
            if(luzhang!=null && luzhangspr!=null)
            {
                // Division binds first, so the bounds are maxHP plus two-thirds or one-third of
                // luzhangHP. With maxHP 200 and luzhangHP 300, broke1 covers above 300 up to 400
                // and broke2 covers above 200 up to 300.
                if (HPzom <= maxHP+luzhangHP / 3 * 2 && HPzom > maxHP  +luzhangHP / 3)
                {
                    luzhangspr.sprite = broke1;
                }
                if (HPzom <= maxHP + luzhangHP / 3)
                {
                    luzhangspr.sprite = broke2;
                }
            }

        }
        if (HPzom <= maxHP && luzhang != null)
        {
            Destroy(luzhang.gameObject);
            poolscp.CreateThrowthing(luzhangpos.position, 7);
        }
        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }
        if (HPzom <= 0 && head != null&&diekind==0)
        {
            Destroy(head.gameObject);
            poolscp.CreateThrowthing(headpos.position, 2);
        }
        if(HPzom<=0 && men != null && diekind == 0)
        {
            Destroy(men.gameObject);
            poolscp.CreateThrowthing(menposs.position,16);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (other.gameObject.layer == LayerMask.NameToLayer("PlantBullet"))
        {
            trueBullet bulletscp = other.gameObject.GetComponent<trueBullet>();
            // The hit sound plays only while the luzhang share remains (HPzom above maxHP) and the
            // bullet is neither an unfreeze nor a pass-through bullet.
            if (!bulletscp.unfreezebullet && !bulletscp.cangothroughzom && HPzom>maxHP)
            {
                SoundYinxiao.InstanceYinxiao.HittietongAudio();
            }
        }
    }
}
