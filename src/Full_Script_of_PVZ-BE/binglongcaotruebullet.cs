/*
 * A stationary attack that passes through zombies and sets freezebullet rather than
 * truefreezebullet. Because the inherited Start is skipped, only the colliders, velocity and flags
 * set here are in place. Update keeps the velocity equal to truebulletspeed. enablefront and
 * enableback arm its two colliders, and binglongcaofinishattack removes it.
 */
using UnityEngine;


public class binglongcaotruebullet : trueBullet
{
    protected CircleCollider2D circleCollider2D;
    protected BoxCollider2D front;
    protected CapsuleCollider2D back;
    public Rigidbody2D rb;

    // Start is called before the first frame update
    protected override void Start()
    {
        circleCollider2D = GetComponent<CircleCollider2D>();
        front = GetComponent<BoxCollider2D>();
        back = GetComponent<CapsuleCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        truebulletspeed = 0;
        rb.velocity = new Vector2(truebulletspeed, 0);
        cangothroughzom = true;
        freezebullet = true;
    }

    // Update is called once per frame
    void Update()
    {
        rb.velocity = new Vector2(truebulletspeed, 0);
    }
    public void binglongcaofinishattack()
    {
        Destroy(gameObject);
    }
    public void enablefront()
    {
        front.enabled = true;
    }
    public void enableback()
    {
        back.enabled = true;
    }
}
