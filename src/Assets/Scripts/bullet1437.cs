/*
 * A pooled projectile that resets its flags each time it is enabled. One frame later it takes its
 * velocity from mode and rolls a random special effect. Straight shots pass through zombies, while
 * istwo shots circle around centerPoint. Update returns the object to the pool after a hit (unless
 * isone), after disappeartime, or when it leaves the play area. Hits on the zombies layer ask
 * poolscpofbullet for a bling effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Pool;

public class bullet1437 : trueBullet
{
    public Rigidbody2D rb;
    public bool isone;
    public bool istwo;
    public SpriteRenderer sprite1437;
    public Sprite yellow;
    public Sprite blue;
    public Sprite darkblue;
    public Sprite purple;
    public GameObject blingbling;
    public int mode;
    public float vx;
    public float vy;
    public Vector2 centerPoint;
    public float angle;
    /// <summary>
    /// 30000 is a far-off Time.time, so a fresh object is not timed out before ExecuteNextFrame
    /// sets the real deadline.
    /// </summary>
    public float disappeartime = 30000f;
    public int randomnumber = 25;
    public float rotationSpeed = 60f;
    public ObjectPool<GameObject> pool;
    public _1437Pool poolscpofbullet;
    protected override void Start()
    {
        sprite1437 = GetComponent<SpriteRenderer>();
        rb = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Runs on every reuse from the pool, so every flag the random roll can change, damage
    /// included, is reset here.
    /// </summary>
    private void OnEnable()
    {
        sprite1437 = GetComponent<SpriteRenderer>();
        rb = GetComponent<Rigidbody2D>();
        hitzombie = false;
        sprite1437.sprite = yellow;
        sprite1437.color = Color.white;
        canjitui = false;
        cangothroughzom = false;
        freezebullet = false;
        truefreezebullet = false;
        damage = 20f;
        StartCoroutine(ExecuteNextFrame());
    }
    void Update()
    {
        // (0,0) is treated as an unset center: another ExecuteNextFrame is started and the center
        // is worked out from the current position.
        if (centerPoint.x == 0 && centerPoint.y == 0)
        {
            StartCoroutine(ExecuteNextFrame());
            // The center lies half the velocity vector away, turned 90 degrees left. With vx 4, vy
            // 3 at (0,0), the center is (-1.5, 2).
            centerPoint = new Vector2(transform.position.x - vy / 2, transform.position.y + vx / 2);
        }

        // isone shots survive hits. Others return at once, after cancelling any pending
        // Returnpool.
        if (!isone && hitzombie)
        {
            CancelInvoke("Returnpool");
            Returnpool();
        }
        if (istwo)
        {
            // At 60 degrees per second a full circle takes 6 seconds, so the 12-second istwo
            // lifetime gives two loops.
            angle = rotationSpeed * Time.deltaTime;

            // 使用RotateAround函数让物体绕着给定点旋转一圈
            transform.RotateAround(centerPoint, Vector3.forward, angle);
        }
        if (Time.time > disappeartime)
        {
            Returnpool();
        }
        // The allowed area is x from -15 to 15 and y from -10 to 10.
        if (transform.position.x > 15 || transform.position.x < -15 || transform.position.y > 10 || transform.position.y < -10)
        {
            Returnpool();
        }
    }

    new void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            poolscpofbullet.Createbling(transform);
        }
    }

    public void Returnpool()
    {
        pool.Release(this.gameObject);
        // Cleared after release, so the next use starts with no deadline until ExecuteNextFrame
        // sets one.
        disappeartime = 30000f;
    }

    IEnumerator ExecuteNextFrame()
    {
        // 等待一帧
        yield return null;
        // Everything below runs one frame after enabling, so fields set just after activation are
        // already in place when read.
        transform.localScale = new Vector3(1, 1, 1);
        sprite1437.sprite = yellow;
        // Modes 1 to 5 map to five fixed velocities; any other mode keeps the previous vx and vy.
        if (mode == 1)
        {
            vx = 4f;
            vy = 3f;
        }
        if (mode == 2)
        {
            vx = 0f;
            vy = 5f;
        }
        if (mode == 3)
        {
            vx = -5f;
            vy = 0f;
        }
        if (mode == 4)
        {
            vx = 0f;
            vy = -5f;
        }
        if (mode == 5)
        {
            vx = 4f;
            vy = -3f;
        }
        if (!istwo)
        {
            cangothroughzom = true;
            lastingtime = 5f;
            rb.velocity = new Vector2(vx, vy);
        }

        if (sprite1437 != null)
        {
            // Integer Random.Range excludes its upper bound. With randomnumber 25, each of the
            // five effects has a 1 in 25 chance, and 20 of 25 rolls give a plain shot.
            int ransdomnumber = UnityEngine.Random.Range(0, randomnumber);
            if (ransdomnumber == 0)
            {
                canjitui = true;
                sprite1437.sprite = purple;
            }
            if (ransdomnumber == 1)
            {
                truefreezebullet = true;
                freezebullet = true;
                sprite1437.sprite = darkblue;
            }
            if (ransdomnumber == 2)
            {
                cangothroughzom = true;
                sprite1437.color = new Color(1, 1, 1, 0.8f);
            }
            if (ransdomnumber == 3)
            {
                freezebullet = true;
                sprite1437.sprite = blue;
            }
            if (ransdomnumber == 4)
            {
                // Doubles the 20 set in OnEnable to 40.
                damage *= 2;
                this.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            }
        }
        if (istwo)
        {
            centerPoint = new Vector2(this.transform.position.x - vy / 2, this.transform.position.y + vx / 2);
            lastingtime = 12f;
        }

        // lastingtime was set above to 5 s for straight shots or 12 s for circling ones, so this
        // gives the absolute deadline.
        disappeartime = Time.time + lastingtime;
    }
}
