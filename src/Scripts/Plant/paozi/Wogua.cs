/*
 * Watches four boxes beside the plant and sets b1 to b4 when any collider on zombiesLayer lies
 * inside one. The first hit starts a one-time look animation, left for b3/b4 and right for b1/b2,
 * with a hum. Once FinishLook has run, Update spawns the attack prefab for the highest flagged
 * box, b4 first, then b3, b2 and b1. The plant then hides itself, stops checking and destroys
 * itself 0.5 s later. isone or istwo selects which prefabs att1 to att4 point at.
 */
using UnityEngine;

public class Wogua : AllPlants
{
    public GameObject att11;//具体的斜向攻击对象
    public GameObject att21;
    public GameObject att31;
    public GameObject att41;
    public GameObject att12;//（特别大问题：注意对象顺序问题，我需要的是射程更远的）
    public GameObject att22;//具体的攻击对象
    public GameObject att32;
    public GameObject att42;
    public GameObject att1;//具体的斜向攻击对象
    public GameObject att2;
    public GameObject att3;
    public GameObject att4;
    /// <summary>
    /// Each pair ranN1/ranN2 gives opposite corners for Physics2D.OverlapAreaAll. These are world
    /// positions set once in Start, so the boxes do not follow the plant if it moves.
    /// </summary>
    public Vector2 ran11;//具体的斜向攻击范围
    public Vector2 ran21;
    public Vector2 ran31;
    public Vector2 ran41;
    public Vector2 ran12;
    public Vector2 ran22;
    public Vector2 ran32;
    public Vector2 ran42;
    //数值变量（意在记录攻击范围内是否有无僵尸）
    public bool b1;//某个斜角上是否有僵尸
    public bool b2;
    public bool b3;
    public bool b4;
    public bool checkhmm;//确认是否喷唱过了
    public bool startattack;//确认转向过程是否中断（比如被吸走了）
    public bool finishlook;//确认是否转向结束
    //其他
    public LayerMask zombiesLayer;//僵尸层
    public GameObject yinying;//影子对象
    private BoxCollider2D coll;//该植物的碰撞体
    private SpriteRenderer yinyingspr;//该植物的影子的渲染
    public WoguaAttack CheckHit;//实例化的那么攻击对象后面的组件
    public GameObject thisattack;

    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        yinyingspr = yinying.gameObject.GetComponent<SpriteRenderer>();
        // For a plant at (0,0), box 1 spans x 0.2 to 1.8 and box 4 spans x -1 to -0.3; all four
        // boxes span y -0.5 to 0.2.
        ran11 = new Vector2(transform.position.x + 1.8f, transform.position.y - 0.5f);//右下
        ran12 = new Vector2(transform.position.x + 0.2f, transform.position.y + 0.2f);
        ran21 = new Vector2(transform.position.x + 0.35f, transform.position.y - 0.5f);//右上
        ran22 = new Vector2(transform.position.x + 1.1f, transform.position.y + 0.2f);
        ran31 = new Vector2(transform.position.x - 0.34f, transform.position.y - 0.5f);//左上
        ran32 = new Vector2(transform.position.x + 0.3f, transform.position.y + 0.2f);
        ran41 = new Vector2(transform.position.x - 1f, transform.position.y - 0.5f);//左下
        ran42 = new Vector2(transform.position.x - 0.3f, transform.position.y + 0.2f);
        // With neither flag set, att1 to att4 keep their Inspector values. With both set, the
        // istwo prefabs win because they are assigned last.
        if (isone)//一代攻击方式全部更改
        {
            att1 = att11;
            att2 = att21;
            att3 = att31;
            att4 = att41;
        }
        if (istwo)//二代攻击方式全部更改
        {
            att1 = att12;
            att2 = att22;
            att3 = att32;
            att4 = att42;
        }
    }

    protected override void Update()
    {
        base.Update();
        if (!startattack)//确认转向过程不被吸走或者结束才能运行
        {
            // The flags are only ever set to true, so a zombie that leaves a box still counts.
            if (Physics2D.OverlapAreaAll(ran11, ran12, zombiesLayer).Length != 0)//确认使用哪个转头动作功能实现
            {
                b1 = true;
            }
            if (Physics2D.OverlapAreaAll(ran21, ran22, zombiesLayer).Length != 0)
            {
                b2 = true;
            }
            if (Physics2D.OverlapAreaAll(ran31, ran32, zombiesLayer).Length != 0)
            {
                b3 = true;
            }
            if (Physics2D.OverlapAreaAll(ran41, ran42, zombiesLayer).Length != 0)
            {
                b4 = true;
            }
            // b3/b4 are tested first, so zombies on both sides turn the plant left, and checkhmm
            // limits the look and hum to once per plant.
            if(b3 || b4)
            {
                if(checkhmm == false)
                {
                    anim.SetBool("lookleft", true);
                    SoundYinxiao.InstanceYinxiao.WoguahummAudio();
                    checkhmm = true;
                }
            }
            else if(b1 || b2)
            {
                if (checkhmm == false)
                {
                    anim.SetBool("lookright", true);
                    SoundYinxiao.InstanceYinxiao.WoguahummAudio();
                    checkhmm = true;
                }
            }
            // The attack waits for finishlook, which only FinishLook sets. Once it is true, the
            // attack fires that frame, and startattack then shuts off this whole block.
            if (b4 && finishlook)//第三代优先级
            {
                thisattack = Instantiate(att4, transform.position, Quaternion.identity);
                CheckHit = thisattack.GetComponent<WoguaAttack>();//实例化后面组件的获得
                // Hiding the collider, sprite and shadow leaves the plant invisible and unhittable
                // for the 0.5 s before Avoidbeingcheated destroys it.
                coll.enabled = false;
                spriteRenderer.enabled = false;
                yinyingspr.enabled = false;
                startattack = true;
                Invoke("Avoidbeingcheated", 0.5f);
            }
            else if(b3 && finishlook)//第二代优先级
            {
                thisattack = Instantiate(att3, transform.position, Quaternion.identity);
                CheckHit = thisattack.GetComponent<WoguaAttack>();
                coll.enabled = false;
                spriteRenderer.enabled = false;
                yinyingspr.enabled = false;
                startattack = true;
                Invoke("Avoidbeingcheated", 0.5f);
            }
            else if(b2 && finishlook)//第三代优先级
            {
                thisattack = Instantiate(att2, transform.position, Quaternion.identity);
                CheckHit = thisattack.GetComponent<WoguaAttack>();
                coll.enabled = false;
                spriteRenderer.enabled = false;
                yinyingspr.enabled = false;
                startattack = true;
                Invoke("Avoidbeingcheated", 0.5f);
                
            }
            else if(b1 && finishlook)
            {
                thisattack = Instantiate(att1, transform.position, Quaternion.identity);
                CheckHit = thisattack.GetComponent<WoguaAttack>();
                coll.enabled = false;
                spriteRenderer.enabled = false;
                yinyingspr.enabled = false;
                startattack = true;
                Invoke("Avoidbeingcheated", 0.5f);
            }
        }
    }
    public void Avoidbeingcheated()
    {
        Destroy(gameObject);
    }
    public void FinishLook()
    {
        // Setting finishlook lets the next Update spawn the attack, and clearing both look flags
        // ends the turn animation.
        finishlook = true;
        anim.SetBool("lookright", false);
        anim.SetBool("lookleft", false);
    }
}
