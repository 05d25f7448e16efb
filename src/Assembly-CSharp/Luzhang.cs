/*
 * Runs an armored zombie whose HP is maxHP plus a luzhangHP pool. The armor sprite changes to
 * broke1, then broke2, as that pool drains, and the armor is dropped when HPzom reaches maxHP. The
 * arm drops below half of maxHP and the head at 0. A roll against Superposs in Start can double
 * HP, armor and speed, raise Eatdamage to 160 and speed up the animation. Eatdamage above 70 later
 * marks this variant and selects the red-eyed head throw.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class Luzhang : AllZombies
{
    public float Superposs;
    public float thisposs;
    public float luzhangHP;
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
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();
        luzhangspr = luzhang.GetComponent<SpriteRenderer>();


        armspr.sortingOrder = -(int)orderinlayer + 5;
        handspr.sortingOrder = -(int)orderinlayer + 6;
        headspr.sortingOrder = -(int)orderinlayer + 2;
        mouthspr.sortingOrder = -(int)orderinlayer + 3;
        luzhangspr.sortingOrder = -(int)orderinlayer + 4;

        thisposs = UnityEngine.Random.Range(0f, 1f);
        if (thisposs < Superposs)
        {
            // Doubling happens before HPzom is summed, so the starting HP includes both doubled
            // pools.
            maxHP *= 2;
            luzhangHP *= 2;
            origionspeed *= 2;
            slowspeed *= 2;
            headspr.sprite = redeyes;
            Eatdamage = 160;
            animspeednormol *= 1.2f;
            animspeedslowed *= 1.2f;


        }

        // Starting HP covers the body plus the armor pool. The checks in Update compare against
        // maxHP to tell the two apart.
        HPzom = maxHP + luzhangHP;
    }

    protected override void Update()
    {
        base.Update();

        // Example: maxHP 270 and luzhangHP 1100. HPzom in (636.67, 1003.33] shows broke1, ≤ 636.67
        // shows broke2, and ≤ 270 drops the armor.
        if (HPzom > maxHP && luzhang != null && luzhangspr != null)
        {
            if (HPzom <= maxHP + luzhangHP / 3 * 2 && HPzom > maxHP + luzhangHP / 3)
            {
                luzhangspr.sprite = broke1;
            }
            if (HPzom <= maxHP + luzhangHP / 3)
            {
                luzhangspr.sprite = broke2;
            }
        }

        if (HPzom <= maxHP && luzhang != null)
        {
            Destroy(luzhang.gameObject);
            poolscp.CreateThrowthing(luzhangpos.position, 4);
        }

        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }

        if (HPzom <= 0 && head != null && diekind == 0)
        {
            Destroy(head.gameObject);
            // The head throw index depends on Eatdamage: 3 if it is above 70, otherwise 2.
            if (Eatdamage > 70)
            {
                poolscp.CreateThrowthing(headpos.position, 3);
            }
            else
            {
                poolscp.CreateThrowthing(headpos.position, 2);
            }

        }
    }
}
