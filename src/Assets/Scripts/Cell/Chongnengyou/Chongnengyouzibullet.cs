/*
 * Bullet that flies right at truebulletspeed and disappears after lastingtime. With istwo it turns
 * super at chance twoposs, e.g. 0.2 is one in five: it pierces, knocks back, takes the Superjitui
 * tag and deals 20. On a hit, a normal shot slows to 0.8 and plays its hit animation, while a
 * super shot keeps flying.
 */
using UnityEngine;

public class Chongnengyouzibullet : trueBullet//重能油子子弹
{
    private CircleCollider2D coll;
    private Rigidbody2D rb;
    public bool istwo;
    public bool issuper;
    public float twoposs;
    // Start is called before the first frame update
    protected override void Start()
    {
        coll=GetComponent<CircleCollider2D>();
        rb=GetComponent<Rigidbody2D>();
        base.Start();
        rb.velocity=new Vector2(truebulletspeed,0f);
        if(istwo){
            if(Random.Range(0f,1f)<twoposs){
                issuper=true;
                anim.SetBool("super",true);
                cangothroughzom=true;
                canjitui=true;
                gameObject.tag="Superjitui";
                damage=20f;
            }
        }
        Invoke("disappear",lastingtime);
    }
    void Update()
    {
        if(hitzombie){
            if(!issuper){
                rb.velocity=new Vector2(0.8f,0);
                anim.SetBool("hit",true);
            }
        }
    }
    public void Disablecoll(){
        coll.enabled=false;
    }
}
