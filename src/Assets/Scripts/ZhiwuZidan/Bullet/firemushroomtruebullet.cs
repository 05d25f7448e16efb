/*
 * Moves at truebulletspeed, reapplied every frame, and switches its box collider on and off every
 * damagetime seconds. With isone, each switch-on spawns rangedamage. Start replaces base Start, so
 * no lifetime timer is set; endfire destroys the bullet.
 */
using UnityEngine;

public class firemushroomtruebullet : trueBullet
{
    // Start is called before the first frame update
    protected CircleCollider2D circleCollider2D;
    public Rigidbody2D rb;
    BoxCollider2D coll;
    public bool isone,istwo;
    public float damagetime = 0.1f;
    public GameObject rangedamage;
    protected override void Start()
    {
        coll=GetComponent<BoxCollider2D>();
        circleCollider2D = GetComponent<CircleCollider2D>();
        rb = GetComponent<Rigidbody2D>();

        rb.velocity = new Vector2(truebulletspeed, 0);
        cangothroughzom = true;
        // The first pulse is scheduled before istwo lowers damagetime, so it uses the earlier
        // value (0.1 by default). Later pulses use 0.05.
        Enableanddisable();
        if (istwo)
        {
            damagetime = 0.05f;
            truebulletspeed = 1.5f;
        }
        if(isone)
        {
            damage = 140;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplying the velocity each frame is what lets the istwo speed set after the first
        // velocity take effect.
        rb.velocity = new Vector2(truebulletspeed, 0);
    }
    public void endfire()
    {
        Destroy(gameObject);
    }

    public void Enableanddisable()
    {
        if (coll.enabled)
        {
            coll.enabled = false;
        }
        else
        {
            coll.enabled = true;
            if (isone)
            {
                Instantiate(rangedamage, transform.position, Quaternion.identity);
            }
        }
        Invoke("Enableanddisable", damagetime);
    }

}
