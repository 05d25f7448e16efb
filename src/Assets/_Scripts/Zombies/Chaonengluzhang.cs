/*
 * Extends AllZombies with a cone whose HP is added on top of maxHP, and with splitting. Start
 * offsets body-part sorting orders, sets lane limits 1.4 units inside the marker lines, and, if
 * the zombie spawns left of x = 6, schedules Fenlie at Fenlietime and at twice that. Update swaps
 * the cone sprite as cone HP falls and throws off cone, arm and head at HP thresholds. Fenlie
 * replaces the zombie with two copies in neighbouring cells, adds effect objects and a sound, then
 * destroys it. Each copy runs its own Start.
 */
using UnityEngine;

public class Chaonengluzhang : AllZombies
{
    public float Fenlietime = 10;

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

    public float upmax;
    public float downmax;

    public Sprite broke1;
    public Sprite broke2;

    public GameObject itself;
    public GameObject chuansong;

    protected override void Start()
    {
        base.Start();
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr = mouth.GetComponent<SpriteRenderer>();
        luzhangspr = luzhang.GetComponent<SpriteRenderer>();

        // Parts are drawn above the base sprite in a fixed stack: head +2, mouth +3, cone +4, arm
        // +5, hand +6.
        armspr.sortingOrder = -(int)orderinlayer + 5;
        handspr.sortingOrder = -(int)orderinlayer + 6;
        headspr.sortingOrder = -(int)orderinlayer + 2;
        mouthspr.sortingOrder = -(int)orderinlayer + 3;
        luzhangspr.sortingOrder = -(int)orderinlayer + 4;

        upmax = maxupline.transform.position.y - 1.4f;
        downmax = maxdownline.transform.position.y + 1.4f;

        if (transform.position.x < 6)
        {
            Invoke("Fenlie", Fenlietime);
            Invoke("Fenlie", Fenlietime*2);
        }
        // For example, maxHP 200 and luzhangHP 300 start the zombie at 500 HP.
        HPzom = maxHP + luzhangHP;

    }

    protected override void Update()
    {
        // An HP of exactly 271 triggers a split at once; setting it to 270 first keeps it from
        // firing again on the next frame.
        if(HPzom == 271)
        {
            HPzom = 270;
            Fenlie();
        }
        base.Update();
        if (HPzom > maxHP && luzhang != null && luzhangspr != null)
        {
            // With maxHP 200 and luzhangHP 300, HP from 301 to 400 shows broke1, and 201 to 300
            // shows broke2.
            if (HPzom <= maxHP + luzhangHP / 3 * 2 && HPzom > maxHP + luzhangHP / 3)
            {
                luzhangspr.sprite = broke1;
            }
            if (HPzom <= maxHP + luzhangHP / 3)
            {
                luzhangspr.sprite = broke2;
            }

        }
        // Once destroyed, the part compares equal to null in Unity, so each part is thrown only
        // once.
        if (HPzom <= maxHP && luzhang != null)
        {
            Destroy(luzhang.gameObject);
            poolscp.CreateThrowthing(luzhangpos.position, 5);
        }

        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }

        // The head is thrown only on a normal death; diekind 1 or 2 spawns a replacement prefab
        // instead.
        if (HPzom <= 0 && head != null && diekind == 0)
        {
            Destroy(head.gameObject);
            poolscp.CreateThrowthing(headpos.position, 2);
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
    }

    public void Fenlie()
    {
        // A split needs the cone intact (HP above maxHP) and the zombie free, not frozen, not
        // flattened and left of x = 6.
        if (HPzom > maxHP && !isbeingjitui && !isfreezed && transform.position.x < 6 && !isbeingyabian)
        {
            // Between the limits, copies go one lane up and one down; at the bottom or top edge,
            // one goes into the only free neighbouring lane and one goes 1.29 units left. At
            // exactly upmax or downmax, no branch runs and no split happens.
            if(transform.position.y > downmax && transform.position.y < upmax)
            {
                Instantiate(itself, new Vector3(transform.position.x, transform.position.y + 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(itself, new Vector3(transform.position.x, transform.position.y - 1.29f, transform.position.z), Quaternion.identity);

                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y + 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y - 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                SoundYinxiao.InstanceYinxiao.ChuansongAudio();
                Destroy(gameObject);
            }
            else if(transform.position.y < downmax)
            {
                Instantiate(itself, new Vector3(transform.position.x, transform.position.y + 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(itself, new Vector3(transform.position.x - 1.29f, transform.position.y, transform.position.z), Quaternion.identity);

                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y + 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(chuansong, new Vector3(transform.position.x - 1.29f, transform.position.y, transform.position.z), Quaternion.identity);
                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                SoundYinxiao.InstanceYinxiao.ChuansongAudio();
                Destroy(gameObject);
            }
            else if(transform.position.y > upmax)
            {
                Instantiate(itself, new Vector3(transform.position.x, transform.position.y - 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(itself, new Vector3(transform.position.x - 1.29f, transform.position.y, transform.position.z), Quaternion.identity);

                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y - 1.29f, transform.position.z), Quaternion.identity);
                Instantiate(chuansong, new Vector3(transform.position.x - 1.29f, transform.position.y, transform.position.z), Quaternion.identity);
                Instantiate(chuansong, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                SoundYinxiao.InstanceYinxiao.ChuansongAudio();
                Destroy(gameObject);
            } 
        }
    }
}
