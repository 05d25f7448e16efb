/*
 * Runs a zombie that rushes at spawn, then walks. If the Animator's idle flag is false in Start,
 * it sets rush and may roll a fast 2/1 speed pair against Superposs. Update ends the rush in one
 * of two ways. Reaching plants spawns Rusheat, plays the impact sound and zeroes speed. Knockback,
 * freeze, stun or butter switch to finishrush at the walking pair 0.26/0.13. The head sprite
 * changes at the same two-thirds and one-third HP stages as the plain version.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class JianguoqiangZB : AllZombies
{
    public float Superposs;
    public float thisposs;
    public GameObject arm;
    public GameObject hand;
    public GameObject head;

    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    public GameObject Rusheat;

    public Sprite two;
    public Sprite three;

    public bool checkone;
    public bool checktwo;
    public bool isrushing;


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

        // A zombie whose Animator already has idle set skips the rush and its speed roll.
        if (!anim.GetBool("idle"))
        {
            anim.SetBool("rush", true);
            isrushing = true;
            thisposs = UnityEngine.Random.Range(0f, 1f);
            if (thisposs < Superposs)
            {
                origionspeed = 2;
                slowspeed = 1;    
            }
        }
 
    }

    protected override void Update()
    {
        base.Update();

        // This check runs before the interrupt check below. A zombie that reaches plants and is
        // hit by a freeze in the same frame therefore stops at speed 0 instead of switching to
        // walking.
        if (isrushing && thereisplants)
        {
            isrushing = false;
            Instantiate(Rusheat, eatpoint.position, UnityEngine.Quaternion.identity);
            HtiAUdio();
            anim.SetBool("rush", false);
            // Zero speed holds the zombie at the plant. Finishrushing is the method here that
            // restores walking speed.
            origionspeed = 0;
            slowspeed = 0;

        }

        if (isrushing)
        {
            // Any of these states ends the rush and drops straight to the walking pair.
            if (isbeingjitui || Freezetimes > 0 || isxuanyun || isbeingbutter)
            {
                isrushing = false;
                anim.SetBool("rush", false);
                anim.SetBool("finishrush", true);
                origionspeed = 0.26f;
                slowspeed = 0.13f;
            }

        }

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

    /// <summary>
    /// Restores the walking speed pair and switches the Animator to walk after a rush.
    /// </summary>
    public void Finishrushing()
    {
        origionspeed = 0.26f;
        slowspeed = 0.13f;
        anim.SetBool("walk", true);
        anim.SetBool("finishrush", true);
    }

    public void HtiAUdio()
    {
        SoundYinxiao.InstanceYinxiao.ZhuangjiAudio();
    }
}
