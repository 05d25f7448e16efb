/*
 * Projectile that flies right at a fixed speed and calls disappear after lastingtime. Once
 * hitzombie is true, it stops and keeps the hit animation on every frame, while hitonce limits
 * PeahitAudio to one play.
 */
using UnityEngine;

public class danxiaogutruebullet : trueBullet
{
    protected CircleCollider2D circleCollider2D;
    Rigidbody2D rb;
    public bool hitonce;
    // Start is called before the first frame update
    protected override void Start()
    {
        circleCollider2D = GetComponent<CircleCollider2D>();
        // Overrides any truebulletspeed from the inspector with 10.
        truebulletspeed = 10;
        Invoke("disappear", lastingtime);
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        cangothroughzom = false;
        rb.velocity = new Vector2(truebulletspeed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (hitzombie)
        {
            anim.SetBool("hit", true);
            rb.velocity = new Vector2(0, 0);
            if (!hitonce)
            {
                hitonce = true;
                SoundYinxiao.InstanceYinxiao.PeahitAudio();
            }
        }
    }
}
