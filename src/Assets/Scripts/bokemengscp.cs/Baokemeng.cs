/*
 * Zombie whose baokemeng child drives a repeating timed animation. Start layers the body-part
 * sprites and schedules the first appearance at a random delay between baokemengmintime and
 * baokemengmaxtime. Once that time passes while the zombie is alive, Update raises the baokemeng
 * and idle animator flags. Returnbaokemeng hides the child, clears the flags and schedules the
 * next appearance. Update also drops the arm below half HP and the head at death, each as a pooled
 * thrown piece.
 */
using UnityEngine;
using UnityEngine.UI;
public class Baokemeng:AllZombies
{
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    public GameObject mouth;
    public GameObject baokemeng;
    public GameObject baokemengprefab;
    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    private SpriteRenderer mouthspr;
    private SpriteRenderer baokemengspr;
    public Transform headpos;
    public Transform handpos;
    public float baokemengmintime;
    public float baokemengmaxtime;
    public float baokemengrandontime;
    public float baokemengnexttime;
    protected override void Start()
    {
        base.Start();
        armspr = arm.GetComponent<SpriteRenderer>();
        handspr = hand.GetComponent<SpriteRenderer>();
        headspr = head.GetComponent<SpriteRenderer>();
        mouthspr=mouth.GetComponent<SpriteRenderer>();
        baokemengspr = baokemeng.GetComponent<SpriteRenderer>();
        // Each sprite sits at -(int)orderinlayer plus a fixed offset, so the order is head < mouth
        // < baokemeng < arm < hand; with orderinlayer 10 they get -8, -7, -6, -5 and -4.
        armspr.sortingOrder = -(int)orderinlayer + 5;
        handspr.sortingOrder = -(int)orderinlayer + 6;
        headspr.sortingOrder = -(int)orderinlayer + 2;
        mouthspr.sortingOrder = -(int)orderinlayer + 3;
        baokemengspr.sortingOrder = -(int)orderinlayer + 4;
        HPzom = maxHP;
        baokemengrandontime = Random.Range(baokemengmintime,baokemengmaxtime);
        baokemengnexttime = Time.time + baokemengrandontime;
    }
    protected override void Update()
    {
        base.Update();
        // This stays true every frame after the deadline until Returnbaokemeng moves
        // baokemengnexttime forward; SetActive(false) leaves baokemeng non-null, so the cycle
        // repeats.
        if(HPzom>0 && Time.time>baokemengnexttime && baokemeng!=null)
        {
            anim.SetBool("baokemeng", true);
            anim.SetBool("idle", true);
            isidling = true;
        }
        // Once Destroy takes effect, Unity reports arm as null, so this drop runs only once.
        if (HPzom < maxHP / 2 && arm != null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }
        if (HPzom <= 0 && head != null&&diekind==0)
        {
            Destroy(head.gameObject);
            // Eatdamage above 70 picks piece kind 3, otherwise kind 2; for example 80 gives 3,
            // while exactly 70 gives 2.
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
    public void Createthreebaokemeng()
    {
        if(baokemeng!=null)
        {
            Instantiate(baokemengprefab,transform.position,Quaternion.identity);
        }
    }
    public void Returnbaokemeng()
    {
        if(baokemeng!=null)
        {
            baokemeng.SetActive(false);
            baokemengrandontime = Random.Range(baokemengmintime, baokemengmaxtime);
            baokemengnexttime = baokemengrandontime + Time.time;
        }
        anim.SetBool("baokemeng", false);
        anim.SetBool("idle", false);
        isidling = false;
    }
}
