/*
 * Runs a plain zombie with no armor. The arm drops below half of maxHP and the head at 0 through
 * poolscp.CreateThrowthing. A roll against Superposs in Start gives red eyes, doubled maxHP and
 * speed, Eatdamage 160 and 1.2× animation speed. Because maxHP is doubled before HPzom is set, the
 * red-eyed variant starts with twice the HP, and its arm threshold doubles with it.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Pool;

public class Putong : AllZombies
{
    public float Superposs;
    public float thisposs;

    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;

    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;

    public Transform headpos;
    public Transform handpos;
    public Sprite redeyes;
    public GameObject Redeyeeat;

    protected override void Start()
    {
        base.Start();
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();


        armspr.sortingOrder = -(int)orderinlayer + 4;
        handspr.sortingOrder = -(int)orderinlayer + 5;
        headspr.sortingOrder = -(int)orderinlayer + 2;
        mouthspr.sortingOrder = -(int)orderinlayer + 3;

        thisposs = UnityEngine.Random.Range(0f, 1f);
        if (thisposs < Superposs)
        {
            maxHP *= 2;
            origionspeed *= 2;
            slowspeed *= 2;
            headspr.sprite = redeyes;
            Eatdamage = 160;
            animspeednormol *= 1.2f;
            animspeedslowed *= 1.2f;
        }


        HPzom = maxHP;
        
    }

    protected override void Update()
    {
        base.Update();

        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }

        // Eatdamage serves as the variant marker: above 70 throws head index 3, otherwise 2.
        if (HPzom <= 0 && head != null && diekind == 0)
        {
            Destroy(head.gameObject);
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
