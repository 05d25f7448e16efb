/*
 * Straight-flying bullet removed after 5 s. With isone, chance oneposs grants knockback and 1.5
 * times speed before the velocity is set, e.g. 6 becomes 9. On a hit it plays its hit animation,
 * drops its collider and stops.
 */
using UnityEngine;

public class Huashengbullet : trueBullet//花生子弹
{
    private BoxCollider2D coll;
    private Rigidbody2D rb;
    public bool isone;
    public float oneposs;
    protected override void Start() {
        base.Start();
        if(isone){
            if(Random.Range(0f,1f)<oneposs){
                canjitui=true;
                truebulletspeed*=1.5f;
            }
        }
        coll=GetComponent<BoxCollider2D>();
        rb=GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(truebulletspeed,0);
        Invoke("disappear",5f);
    }
    void Update()
    {
        if(hitzombie){
            anim.SetBool("hit",true);
            coll.enabled=false;
            rb.velocity=new Vector2(0,0);
        }
    }
}
