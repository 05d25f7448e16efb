/*
 * Flies at truebulletspeed and can stun (canxuanyun) with chance oneposs. It stops and plays "hit"
 * on a zombie hit or after lastingtime, which is forced to 1 s with isone and 2 s otherwise. An
 * optional rotateobj orbits the bullet.
 */
using UnityEngine;

public class Leilongcaobullet : trueBullet
{
    public BoxCollider2D bigcoll;
    Rigidbody2D rb;
    public bool isone, istwo;
    public float oneposs;
    public float rotationSpeed;
    public GameObject rotateobj;
    // Start is called before the first frame update
    protected override void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        rb.velocity = new Vector2(truebulletspeed, 0);
        if (Random.Range(0f, 1f) < oneposs) canxuanyun = true;
        if (isone)
        {
            lastingtime = 1f;
        }
        else
        {
            lastingtime = 2f;
        }
        // Start skips base Start, so this Forcehit timer ends the flight instead of a disappear
        // timer.
        Invoke("Forcehit", lastingtime);
    }

    // Update is called once per frame
    void Update()
    {
        if (hitzombie)
        {
            rb.velocity = new Vector2(0, 0);
            anim.SetBool("hit", true);
        }
        if (rotateobj != null)
        {
            rotateobj.transform.RotateAround(transform.position, Vector3.forward, rotationSpeed * Time.deltaTime);
        }
    }
    public void EnableBigColl()
    {
        bigcoll.enabled = true;
    }
    public void Forcehit()
    {
        hitzombie = true;
    }
    public void Bianda()
    {
        anim.SetBool("bianda", true);
    }
}
