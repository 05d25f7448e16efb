/*
 * A projectile that flies right, may split into a second shot, and gets stronger each time it
 * passes TorchStump or TorchStumptwo triggers. Start sets speed, lifetime, scale and the frozen
 * setup. OnTriggerEnter2D raises firenumber and grows the shot. Update then derives damage,
 * pass-through, animator flags and the hit reaction from firenumber every frame. firenumber is the
 * state all of these share.
 */
using UnityEngine;

public class Shuangfawandou : trueBullet
{
    public Rigidbody2D rb;
    protected CircleCollider2D circleCollider2D;
    SpriteRenderer sprite;
    /// <summary>
    /// -1 means frozen and 0 plain; torch triggers raise it, TorchStumptwo up to 8 and TorchStump
    /// only up to 2.
    /// </summary>
    public int firenumber;
    public float scaletime;
    public bool hitplayonce;
    public bool iscommon;
    public bool isup;
    public bool isdown;
    public GameObject upbullet;
    public GameObject downbullet;
    protected override void Start()
    {
        circleCollider2D = GetComponent<CircleCollider2D>();
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(truebulletspeed, 0);
        Invoke("disappear", lastingtime);
        // scaletime starts at the same 0.37 as localScale, so each 1.15x growth compounds from
        // that base.
        scaletime = 0.37f;
        transform.localScale = new Vector3(0.37f, 0.37f, 1);

        // firenumber must already be -1 when Start runs, for example from the prefab, for the
        // frozen setup to apply.
        if(firenumber == -1)
        {
            anim.SetBool("freeze", true);
            freezebullet = true;
            if (!hitplayonce)
            {
                SoundYinxiao.InstanceYinxiao.FreezePeahitAudio();
                hitplayonce = true;
            }
        }

        // All three variants schedule Createtwo, which overwrites the velocity set below 0.25
        // seconds later.
        if (iscommon || isup || isdown){
            Invoke("Createtwo", 0.25f);
        }

        if(isup){
            // 0.0075 * 215 is about 1.61 units per second of upward drift.
            rb.velocity = new Vector2(truebulletspeed, 0.0075f * 215f);
        }

        if(isdown){
            rb.velocity = new Vector2(truebulletspeed, -0.0075f * 215f);
        }

    }

        // Update is called once per frame
        void Update()
    {

        // Crossing x = 8 ends the shot whatever remains of lastingtime.
        if(transform.position.x > 8)
        {
            disappear();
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
        if(firenumber <= 6)
        {
            cangothroughzom = false;
        }
        else
        {
            cangothroughzom = true;
        }
        // On a hit, levels 0 to 5 stop at once and play the hit animation. Level -1 disappears.
        // Level 6 and above stop through Changemode 0.03 s later. hitplayonce keeps each hit sound
        // to a single play.
        if (hitzombie && firenumber == 0)
        {
            anim.SetBool("hit", true);
            rb.velocity = new Vector2(0, 0);
            if (!hitplayonce)
            {
                SoundYinxiao.InstanceYinxiao.PeahitAudio();
                hitplayonce = true;
            }
        }
        if (hitzombie && firenumber == -1)
        {
            disappear();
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
        // A frozen shot raised by a torch goes from -1 to 0, and this clears its freeze animation
        // and flag.
        if(firenumber == 0 && anim.GetBool("freeze"))
        {
            anim.SetBool("freeze", false);
            freezebullet = false;
        }
        if(firenumber > 0)
        {
            anim.SetBool("befired", true);
        }

        // Levels 1 to 4 give 40, 60, 80 and 100; from level 5 the values jump to 200, 300, 400 and
        // 800. Levels 0 and -1 keep their existing damage.
        if(firenumber >= 1 && firenumber <= 4)
        {
            damage = 20f * (firenumber + 1);
        }

        if(firenumber == 5)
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

        // Growth starts at the second step. Level 2 gives 0.37 * 1.15 ≈ 0.43, and level 8 gives
        // 0.37 * 1.15^7 ≈ 0.98. Each growth step also moves the shot 0.02 lower.
        if (other.gameObject.tag == "TorchStumptwo" && firenumber < 8)
        {
            firenumber += 1;
            if(firenumber > 1)
            {
                scaletime *= 1.15f;
                Changescale();
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.02f, transform.position.z);
            }
        }

        // Only raises levels below 2, so it lifts -1 to 0, 0 to 1 or 1 to 2 and never changes
        // scale.
        if (other.gameObject.tag == "TorchStump" && firenumber < 2)
        {
            firenumber += 1;
        }
    }

    public void Changescale()
    {
        transform.localScale = new Vector3(scaletime, scaletime, 1);
    }

    /// <summary>
    /// Delayed stop for levels 6 and above, so the shot travels 0.03 s further before the hit
    /// animation.
    /// </summary>
    public void Changemode()
    {
        anim.SetBool("hit", true);
        rb.velocity = new Vector2(0, 0);
    }

    public void EnableSprite()
    {
        sprite.enabled = true;
    }
    
    /// <summary>
    /// On a coin flip, the shot either bends up and spawns downbullet or bends down and spawns
    /// upbullet. This replaces any vertical velocity set in Start.
    /// </summary>
    public void Createtwo(){
        if(UnityEngine.Random.Range(0f, 1f)< 0.5){
            rb.velocity = new Vector2(truebulletspeed, 0.0075f * 215f);
            Instantiate(downbullet, this.transform.position, Quaternion.identity);
        }else{
            rb.velocity = new Vector2(truebulletspeed, -0.0075f * 215f);
            Instantiate(upbullet, this.transform.position, Quaternion.identity);
        }
    }

}
