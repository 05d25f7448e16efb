/*
 * Runs an armored zombie whose luzhang sprite swaps to broke1, then broke2, as the extra luzhangHP
 * pool drains. The luzhang is dropped once HPzom reaches maxHP; the arm and head follow as HP
 * drops further. The mode field picks Animator flags in Start, picks the speed pair (0.26/0.13 for
 * mode 0, 0.52/0.26 otherwise) and offsets the luzhang and arm throw indices. The public methods
 * let outside callers end the rush, stop movement, spawn rush damage, restore speed after a stop,
 * or clear the red flag. HitPlant zeroes speed, and only Checkspeed or FinishRush puts it back.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class Ganlanqiu : AllZombies
{
    public float Superposs;
    public float thisposs;
    public float luzhangHP;
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;
    public GameObject luzhang;

    public GameObject jianbang;
    public GameObject dabi;
    public GameObject handthrow;
    public GameObject headthrow;
    public GameObject luzhangthrow;

    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer luzhangspr;
    private SpriteRenderer jianbangspr;
    private SpriteRenderer dabispr;


    public Transform headpos;
    public Transform handpos;
    public Transform luzhangpos;
    /// <summary>
    /// Mode 4 is rewritten to 2 in Start after its Animator flags are set. From then on it uses
    /// mode 2's speeds and throw indices 19 and 22.
    /// </summary>
    public int mode;
    public Sprite broke1;
    public Sprite broke2;
    public GameObject rusheat;
    public AudioSource RushAudio;

    public Coroutine hurtFlashCoroutine; 
    public Material mt;

    protected override void Start()
    {
        base.Start();
        // Reading .material gives this renderer its own material instance.
        mt = sprite.gameObject.GetComponent<SpriteRenderer>().material;
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();
        luzhangspr = luzhang.GetComponent<SpriteRenderer>();
        jianbangspr = jianbang.GetComponent<SpriteRenderer>();
        dabispr = dabi.GetComponent<SpriteRenderer>();

        armspr.sortingOrder = -(int)orderinlayer + 6;
        handspr.sortingOrder = -(int)orderinlayer + 5;
        headspr.sortingOrder = -(int)orderinlayer + 2;
        mouthspr.sortingOrder = -(int)orderinlayer + 3;
        luzhangspr.sortingOrder = -(int)orderinlayer + 4;
        jianbangspr.sortingOrder = -(int)orderinlayer + 4;
        dabispr.sortingOrder = -(int)orderinlayer + 3;

        HPzom = maxHP + luzhangHP;
        // Gives a radius between 0.25 and 0.35.
        radious = 0.35f - UnityEngine.Random.Range(0f, 0.1f);


        if (mode == 0)
        {
            anim.SetBool("red", true);
        }

        if (mode == 4)
        {
            anim.SetBool("red", true);
            anim.SetBool("blackrush", true);
            mode = 2;
        }
    }

    protected override void Update()
    {
        base.Update();

        // A freeze caps the speed at the walking pair. In mode 0 that pair is 0.26, below the 0.3
        // test, so the reset happens once. In other modes the pair is 0.52, so the block reapplies
        // the same values on every frozen frame.
        if (isfreezed && origionspeed >0.3)
        {
            if (mode == 0)
            {
                origionspeed = 0.26f;
                slowspeed = 0.13f;
            }
            else
            {
                origionspeed = 0.52f;
                slowspeed = 0.26f;
            }
        }

        // Example: maxHP 270 and luzhangHP 900. HPzom in (570, 870] shows broke1, HPzom ≤ 570
        // shows broke2, and at 270 the luzhang is dropped.
        if (HPzom > maxHP && luzhang != null && luzhangspr != null)
        {
            if (HPzom <= maxHP + luzhangHP/3 * 2 && HPzom > maxHP + luzhangHP/3)
            {
                luzhangspr.sprite = broke1;
            }
            // This test comes second, so broke2 overrides broke1 once both ranges have been
            // passed.
            if (HPzom <= maxHP + luzhangHP/3)
            {
                luzhangspr.sprite = broke2;
            }
        }

        if (HPzom <= maxHP && luzhang != null)
        {
            Destroy(luzhang.gameObject);
            // For example, mode 0 throws index 17 and mode 2 throws index 19.
            poolscp.CreateThrowthing(luzhangpos.position, 17 + mode);
        }

        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 20 + mode);
        }

        if (HPzom <= 0 && head != null && diekind == 0)
        {
            Destroy(head.gameObject);
            poolscp.CreateThrowthing(headpos.position, 2);
        }
        

        // Being frozen or buttered ends the rush animation every frame.
        if (isfreezed || isbeingbutter)
        {
            anim.SetBool("finish", true);
        }
    }

    /// <summary>
    /// Ends the rush and returns to the walking speed pair for the current mode.
    /// </summary>
    public void FinishRush()
    {
        anim.SetBool("finish", true);

        if (mode == 0)
        {
            origionspeed = 0.26f;
            slowspeed = 0.13f;
        }
        else
        {
            origionspeed = 0.52f;
            slowspeed = 0.26f;
        }
    }

    /// <summary>
    /// Stops the zombie dead. Checkspeed or FinishRush restores movement.
    /// </summary>
    public void HitPlant()
    {
        origionspeed = 0;
        slowspeed = 0;
    }

    /// <summary>
    /// Spawns the rusheat object at the eat point and plays the rush sound.
    /// </summary>
    public void CreateRushDamage()
    {
        Instantiate(rusheat, eatpoint.position, UnityEngine.Quaternion.identity);
        RushAudio.Play();
    }

    /// <summary>
    /// Restores speed only after a full stop such as HitPlant; any other speed is left alone.
    /// </summary>
    public void Checkspeed()
    {
        if (origionspeed==0)
        {
            if (mode == 0)
            {
                origionspeed = 0.26f;
                slowspeed = 0.13f;
            }
            else
            {
                origionspeed = 0.52f;
                slowspeed = 0.26f;
            }
        }
    }

    /// <summary>
    /// Clears the red Animator flag for every mode except 0.
    /// </summary>
    public void Checkmode()
    {
        if (mode != 0)
        {
            anim.SetBool("red", false);
        }
    }
}
