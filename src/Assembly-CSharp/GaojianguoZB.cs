/*
 * Runs a zombie with no extra HP pool whose head sprite steps through two damage stages: two below
 * two thirds of maxHP, three below one third. For example, with maxHP 1200, two appears under 800
 * and three under 400. checkone keeps the first swap from repeating. The second check has no such
 * guard, so it reassigns three every frame once past its threshold, and it overrides two because
 * it runs later. HtiAUdio plays the impact sound.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class GaojianguoZB : AllZombies
{
    public float Superposs;
    public float thisposs;
    public GameObject arm;
    public GameObject hand;
    public GameObject head;

    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;



    public Sprite two;
    public Sprite three;

    public bool checkone;
    public bool checktwo;


    protected override void Start()
    {
        base.Start();
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();


        armspr.sortingOrder = -(int)orderinlayer + 4;
        handspr.sortingOrder = -(int)orderinlayer + 5;
        headspr.sortingOrder = -(int)orderinlayer + 2;


        HPzom = maxHP;
    }

    protected override void Update()
    {
        base.Update();

        if (HPzom < maxHP / 3 * 2 && !checkone)
        {
            headspr.sprite = two;
            checkone = true;
        }

        if (HPzom < maxHP / 3 )
        {
            headspr.sprite = three;
            checktwo = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);

    }

    public void HtiAUdio()
    {
        SoundYinxiao.InstanceYinxiao.ZhuangjiAudio();
    }
}
