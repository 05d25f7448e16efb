/*
 * Runs a zombie that teleports once. HPzom starts as maxHP plus an extra luzhangHP pool. The
 * teleport fires on whichever comes first: the first HP loss in Update, or the first contact with
 * a PlantBullet-layer collider in OnTriggerEnter2D. Both paths check the shared chuansong flag, so
 * the jump happens only once. After it, HPzom is reset to 1800 and the zombie becomes open to
 * freeze, knockback, push and butter. Update then removes luzhang, arm and head in stages as HPzom
 * falls, and hands each one to poolscp.CreateThrowthing.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class Chuansongtietong : AllZombies
{
    /// <summary>
    /// Threshold for a uniform roll in [0, 1] made in Start. For example, 0.2 means roughly one in
    /// five of these zombies gets red eyes and a distance of 2.
    /// </summary>
    public float Superposs;
    public float thisposs;
    /// <summary>
    /// Multiplies the teleport shift of 2.58 units. It also picks the head throw index on death: 1
    /// gives 25, any other value gives 3.
    /// </summary>
    public float distance = 1;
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
    public bool chuansong;
    public Animator chuansongtietong;
    /// <summary>
    /// HPzom as it stands at the end of Start. Update treats any drop below it as the teleport
    /// trigger.
    /// </summary>
    private float starthp;

    protected override void Start()
    {
        base.Start();
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();
        luzhangspr = luzhang.GetComponent<SpriteRenderer>();


        // Each part's order is offset from the base class's orderinlayer. The head (+2) sits under
        // the mouth and luzhang (+3), then the arm (+4), then the hand (+5).
        armspr.sortingOrder = -(int)orderinlayer + 4;
        handspr.sortingOrder = -(int)orderinlayer + 5;
        headspr.sortingOrder = -(int)orderinlayer + 2;
        mouthspr.sortingOrder = -(int)orderinlayer + 3;
        luzhangspr.sortingOrder = -(int)orderinlayer + 3;

        thisposs = UnityEngine.Random.Range(0f, 1f);
        if (thisposs < Superposs)
        {
            headspr.sprite = redeyes;
            distance = 2;
        }

        // The sum makes the luzhang check below (HPzom <= maxHP) fire only once the extra pool is
        // used up.
        HPzom = maxHP + luzhangHP;
        // These stay off until the teleport turns them on.
        canbefreezed = false;
        canbejitui = false;
        canbepush = false;
        starthp = HPzom;
    }
    public GameObject chuansongmen;
    protected override void Update()
    {
        base.Update();

        // The first damage that lowers HPzom below the starting total triggers the jump.
        if (HPzom < starthp && !chuansong)
        {
            chuansong =true;
            canbejitui = true;
            canbefreezed = true;
            canbepush = true;
            canbebutter = true;
            // One chuansongmen is spawned before the move and one after, so there is one at each
            // end of the jump.
            Instantiate(chuansongmen, transform.position, UnityEngine.Quaternion.identity);
            // Shifts the zombie left by distance × 2.58. For example, distance 1 moves it 2.58
            // units and distance 2 moves it 5.16 units.
            transform.position = new Vector3(transform.position.x - distance*2.58f, transform.position.y, transform.position.z);
            Instantiate(chuansongmen, transform.position, UnityEngine.Quaternion.identity);
            chuansongtietong.SetBool("finishchuansong", true);
            SoundYinxiao.InstanceYinxiao.ChuansongAudio();
            // HP is set to a flat 1800 whatever it was. If maxHP were 270, the luzhang would stay
            // until 1530 more damage has been dealt.
            HPzom = 1800;
            gameObject.tag = "small";
        }

        // After Destroy, Unity's overloaded == makes luzhang compare equal to null, so this block
        // spawns its throw only once.
        if (HPzom <= maxHP && luzhang != null)
        {
            Destroy(luzhang.gameObject);
            poolscp.CreateThrowthing(luzhangpos.position, 8);
        }

        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }

        // The head is thrown only for diekind 0. Other death kinds leave it in place.
        if (HPzom <= 0 && head != null && diekind == 0)
        {
            Destroy(head.gameObject);
            if (distance == 1)
            {
                poolscp.CreateThrowthing(headpos.position, 25);
            }
            else
            {
                poolscp.CreateThrowthing(headpos.position, 3);
            }

        }
    }
    /// <summary>
    /// The base class handles the trigger first. Here, any PlantBullet-layer contact also starts
    /// the teleport, even if it does no damage.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);


        if (other.gameObject.layer == LayerMask.NameToLayer("PlantBullet"))
        {
            if (!chuansong)
            {
                chuansong = true;
                canbejitui = true;
                canbefreezed = true;
                canbepush = true;
                canbebutter = true;
                Instantiate(chuansongmen, transform.position, UnityEngine.Quaternion.identity);
                transform.position = new Vector3(transform.position.x - distance * 2.58f, transform.position.y, transform.position.z);
                Instantiate(chuansongmen, transform.position, UnityEngine.Quaternion.identity);
                chuansongtietong.SetBool("finishchuansong", true);
                SoundYinxiao.InstanceYinxiao.ChuansongAudio();
                HPzom = 1800;
                gameObject.tag = "small";
            }

            // Expects every PlantBullet-layer object to carry a trueBullet component.
            trueBullet bullet = other.gameObject.GetComponent<trueBullet>();
            // The hit sound plays only while HPzom is above maxHP, and not for bullets flagged
            // unfreezebullet or cangothroughzom.
            if (!bullet.unfreezebullet && !bullet.cangothroughzom && HPzom > maxHP)
            {
                SoundYinxiao.InstanceYinxiao.HittietongAudio();
            }
        }
    }
}
