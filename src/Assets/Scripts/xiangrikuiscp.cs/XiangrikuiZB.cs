/*
 * Zombie whose xiangrikuihead is a separately animated child. Start sorts the arm, hand and head
 * sprites when they are assigned, places xiangrikuihead between the head and the arm, and starts
 * its attack animation unless the body begins idle. Update mirrors slow and freeze onto that
 * child's animator, drops the arm below half HP and destroys xiangrikuihead at death when diekind
 * is 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class XiangrikuiZB:AllZombies
{
    public GameObject arm;
    public GameObject hand;
    public GameObject head;
    private SpriteRenderer armspr;
    private SpriteRenderer handspr;
    private SpriteRenderer headspr;
    public Transform headpos;
    public Transform handpos;
    public GameObject xiangrikuihead;
    public Animator xiangrikuiheadanim;
    public SpriteRenderer xiangrikuiheadspr;
    protected override void Start()
    {
        base.Start();
        if (arm != null)
        {
            armspr = arm.GetComponent<SpriteRenderer>();
            armspr.sortingOrder = -(int)orderinlayer + 4;
        }
        if (hand != null)
        {
            handspr = hand.GetComponent<SpriteRenderer>();
            handspr.sortingOrder = -(int)orderinlayer + 5;
        }
        if (head != null)
        {
            headspr = head.GetComponent<SpriteRenderer>();
            headspr.sortingOrder = -(int)orderinlayer + 2;
        }
        // Looked up from xiangrikuihead, overriding any values set in the inspector.
        xiangrikuiheadspr = xiangrikuihead.GetComponent<SpriteRenderer>();
        xiangrikuiheadanim = xiangrikuihead.GetComponent<Animator>();
        xiangrikuiheadspr.sortingOrder = -(int)orderinlayer + 3;
        HPzom = maxHP;
        if(!anim.GetBool("idle"))
        {
            xiangrikuiheadanim.SetBool("attack", true);
        }
    }
    protected override void Update()
    {
        base.Update();
        // Freeze is checked after slow, so a zombie that is both slowed and frozen ends at speed
        // 0; with neither effect the speed returns to 1.
        if(isslowed && xiangrikuiheadspr != null)
        {
            xiangrikuiheadanim.speed = 0.5f;
        }
        if (isfreezed && xiangrikuiheadspr != null)
        {
            xiangrikuiheadanim.speed = 0;
        }
        if (!isfreezed && !isslowed && xiangrikuiheadspr != null)
        {
            xiangrikuiheadanim.speed = 1;
        }
        if (HPzom<maxHP/2 && arm!=null)
        {
            Destroy(arm.gameObject);
            poolscp.CreateThrowthing(handpos.position, 1);
        }
        if (HPzom <= 0 && xiangrikuihead != null&&diekind==0)
        {
            Destroy(xiangrikuihead.gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
    }
}
