/*
 * A pooled projectile whose firenumber rises as it passes TorchStump or TorchStumptwo triggers.
 * That level drives damage, image scale, pass-through and the hit reaction. OnEnable resets speed
 * and level state on each reuse, and Update re-derives everything from firenumber each frame.
 * Returnpool hands the object back to the pool, or calls disappear when no pool is set.
 */
using UnityEngine;
using UnityEngine.Pool;

public class wandoubullet : trueBullet
{
    Rigidbody2D rb;
    public GameObject bulletimage;
    public GameObject shadeimage;
    protected CircleCollider2D circleCollider2D;
    SpriteRenderer sprite;
    /// <summary>
    /// -1 means frozen and 0 plain; torch triggers raise it up to 8. OnEnable resets only values of
    /// 0 or more, so a -1 shot stays at -1 across reuse.
    /// </summary>
    public int firenumber;
    float scaletime;
    public bool israndom;
    public bool hitplayonce;
    public ObjectPool<GameObject> pool;
    /// <summary>
    /// Start runs once per object, not once per reuse, and does not call the base Start.
    /// </summary>
    protected override void Start()
    {
        circleCollider2D = GetComponent<CircleCollider2D>();
        sprite = bulletimage.GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();

        if (firenumber == -1)
        {
            anim.SetBool("freeze", true);
            freezebullet = true;
            if (!hitplayonce)
            {
                SoundYinxiao.InstanceYinxiao.FreezePeahitAudio();
                hitplayonce = true;
            }
        }
    }
    private void OnEnable()
    {
        // scaletime returns to 1 so torch growth starts fresh, and hitplayonce is cleared so the
        // hit sound can play again.
        scaletime = 1;
        hitzombie = false;
        hitplayonce = false;
        // On the first activation OnEnable runs before Start, so anim and rb can still be unset
        // here.
        if (anim != null)
        {
            anim.SetBool("hit", false);
        }
        if (rb == null)
        {
            rb = GetComponent<Rigidbody2D>();
        }
        rb.velocity = new Vector2(truebulletspeed, 0);

        if (firenumber >= 0)
        {
            firenumber = 0;
            damage = 20f;
            unfreezebullet = false;
            bulletimage.transform.localScale = new Vector3(1, 1, 1);
            shadeimage.transform.localScale = new Vector3(1, 1, 1);
            // A random shot shows its sprite 0.03 s later, after Update has had a frame to give it
            // vertical speed.
            if (israndom)
            {
                Invoke("EnableSprite", 0.03f);
            }
            else
            {
                EnableSprite();
            }           
        }
    }


    // Update is called once per frame
    void Update()
    {

        // Straight shots lose any vertical drift. Random shots get a vertical speed between -3 and
        // 3 whenever their vertical speed is 0.
        if(!israndom && rb.velocity.y != 0)
        {
            rb.velocity = new Vector2(truebulletspeed, 0);
        }

        if(israndom && rb.velocity.y == 0)
        {
            float randomspeed = UnityEngine.Random.Range(-3f, 3f);
            rb.velocity = new Vector2(rb.velocity.x, randomspeed);
        }

        // Past x = 8 the shot goes back to the pool.
        if(transform.position.x > 8)
        {
            Returnpool();
        }

        if(firenumber > 0 && unfreezebullet == false)
        {
            unfreezebullet = true;
        }
        else if(firenumber <= 0 && unfreezebullet == true)
        {
            unfreezebullet = false;
        }

        // Only levels 7 and 8 pass through zombies.
        if (firenumber <= 6)
        {
            cangothroughzom = false;
        }
        else
        {
            cangothroughzom = true;
        }
        // On a hit, levels 0 to 5 stop at once with the hit animation. Level -1 returns to the
        // pool. Level 6 and above stop through Changemode 0.03 s later. hitplayonce limits each
        // sound to one play.
        if (hitzombie && firenumber == 0)
        {
            anim.SetBool("hit", true);
            rb.velocity = new Vector2(0,0);
            if (!hitplayonce)
            {
                SoundYinxiao.InstanceYinxiao.PeahitAudio();
                hitplayonce = true;
            }
        }
        if (hitzombie && firenumber == -1)
        {
            Returnpool();
        }
        if (hitzombie && firenumber > 0 && firenumber < 6)
        {
            anim.SetBool("hit", true);
            rb.velocity = new Vector2(0, 0);
            if (!hitplayonce)
            {
                SoundYinxiao.InstanceYinxiao.FirePeahitAudio();
                hitplayonce = true;
            }
        }
        if (hitzombie && firenumber > 5)
        {
            Invoke("Changemode", 0.03f);
            if (!hitplayonce)
            {
                SoundYinxiao.InstanceYinxiao.FirePeahitAudio();
                hitplayonce = true;
            }
        }
        // Any level of 0 or above clears the freeze animation. A frozen shot lifted to 0 by
        // TorchStump thaws here.
        if (firenumber >= 0 && anim.GetBool("freeze"))
        {
            anim.SetBool("freeze", false);
            freezebullet = false;
        }
        if (firenumber > 0)
        {
            anim.SetBool("befired", true);
            freezebullet = false;
        }

        // Levels 1 to 4 give 40, 60, 80 and 100; levels 5 to 8 give 200, 300, 400 and 800. Level 0
        // keeps the 20 set in OnEnable.
        if (firenumber >= 1 && firenumber <= 4)
        {
            damage = 20f * (firenumber + 1);
        }

        if (firenumber == 5)
        {
            damage = 200f;
        }

        if (firenumber == 6)
        {
            damage = 300f;
        }
        if (firenumber == 7)
        {
            damage = 400f;
        }
        if (firenumber == 8)
        {
            damage = 800f;
        }
    }

    /// <summary>
    /// Declared with new, so it hides the base handler and calls it first.
    /// </summary>
    new void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);

        // Growth starts at level 2 with scale 1.15, and level 8 reaches 1.15^7 ≈ 2.66. Only the
        // bullet and shade images are scaled, not the root object.
        if (other.gameObject.tag == "TorchStumptwo" && firenumber < 8)
        {
            firenumber += 1;
            if (firenumber > 1)
            {
                scaletime *= 1.15f;
                bulletimage.transform.localScale = new Vector3(scaletime, scaletime, 1);
                shadeimage.transform.localScale = new Vector3(scaletime, scaletime, 1);
            }
        }

        // Only raises levels below 2, so it can lift -1 to 0, 0 to 1 or 1 to 2.
        if (other.gameObject.tag == "TorchStump" && firenumber < 2)
        {
            firenumber += 1;
        }
    }

    /// <summary>
    /// Delayed stop for levels 6 and above, letting the shot travel 0.03 s further.
    /// </summary>
    public void Changemode()
    {
        anim.SetBool("hit", true);
        rb.velocity = new Vector2(0, 0);
    }

    public void EnableSprite()
    {
        if (sprite != null)
        {
            sprite.enabled = true;
        }       
    }

    /// <summary>
    /// Hides the sprite and clears the hit flag before release, so a reused shot stays hidden until
    /// EnableSprite runs.
    /// </summary>
    public void Returnpool()
    {
        if (pool != null)
        {
            sprite.enabled = false;
            anim.SetBool("hit", false);
            pool.Release(this.gameObject);
        }
        else
        {
            disappear();
        }
    }
}
