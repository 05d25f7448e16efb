/*
 * Holds two apple projectiles. PGPJPtry flies right, stops and sets hitzombie when it touches a
 * zombie, and removes itself after 1.9 seconds. PingguopaijipaoBUllet starts with both colliders
 * off and relies on outside calls, Enabledcoll and the speed methods, to arm it and shape its
 * flight. truebulletspeed is the stored speed that each speed method scales.
 */
using UnityEngine;

public class PGPJPtry : MonoBehaviour
{
    protected CircleCollider2D circleCollider2D;
    protected Rigidbody2D rb;
    public float trybulletspeed = 20;
    public bool hitzombie;
    // Start is called before the first frame update
    protected virtual void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        circleCollider2D = GetComponent<CircleCollider2D>();
        rb.velocity = new Vector2(trybulletspeed, 0);
        Invoke("Disappear", 1.9f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    protected void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            hitzombie = true;
            trybulletspeed = 0;
            rb.velocity = new Vector2(0, 0);
        }
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
}

public class PingguopaijipaoBUllet : trueBullet
{
    private Rigidbody2D rb;
    private BoxCollider2D coll;
    private CircleCollider2D bigcoll;
    public float muttimes = 4f;
    public float slowfires;
    public float fastl;
    public bool isone;
    public bool istwo;
    public bool isxiao;
    public bool trueisone;
    public float oneposs;
    public float twoposs;
    public SpriteRenderer bullstspr;
    public Sprite bigapple;
    public GameObject yanwu;
    public GameObject xiaopingguo;
    public Transform attackpoint;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        bigcoll = GetComponent<CircleCollider2D>();
        bigcoll.enabled = false;
        coll.enabled = false;
        // The stored speed is scaled first, e.g. 7 becomes 20. The normal path raises it to 25,
        // and after 0.5 seconds Changetrueblletspeedslow lowers it to 17.5. The isxiao path keeps
        // the scaled 20 but flies at a fixed 3, so later speed calls start from 20, not 3.
        truebulletspeed /= 0.35f;

        if (!isxiao)
        {
            truebulletspeed *= 1.25f;
            rb.velocity = new Vector2(truebulletspeed, 0);
            Invoke("Changetrueblletspeedslow", 0.5f);
            // A big apple doubles damage and sets trueisone, so Enabledcoll arms the circle
            // collider instead of the box.
            if (isone && Random.Range(0f, 1f) < oneposs)
            {
                bullstspr.sprite = bigapple;
                damage *= 2;
                trueisone = true;
            }
        }
        else
        {
            rb.velocity = new Vector2(3, 0);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Enabledcoll()
    {
        if(trueisone)
        {
            bigcoll.enabled = true;
        }
        else
        {
            coll.enabled = true;
        }
        if (istwo&&Random.Range(0f,1f)<twoposs)
        {
            Instantiate(xiaopingguo, attackpoint.position, Quaternion.identity);
        }
        // Smoke always appears 0.3 below attackpoint. The small apple appears at attackpoint only
        // when istwo is set, with roughly twoposs chance.
        Instantiate(yanwu, new Vector3(attackpoint.position.x, attackpoint.position.y - 0.3f, 0), Quaternion.identity);
    }
    public void Changetrueblletspeedfast()
    {
        truebulletspeed *= 1.3f;
        rb.velocity = new Vector2(truebulletspeed, 0);
    }
    public void Changetrueblletspeedslow()
    {
        truebulletspeed *= 0.7f;
        rb.velocity = new Vector2(truebulletspeed, 0);
    }
    /// <summary>
    /// Only the velocity changes here, so the next speed method resumes from the stored
    /// truebulletspeed.
    /// </summary>
    public void Setzero()
    {
        rb.velocity = new Vector2(0.1f, 0);
    }
    public void aaa()
    {
        // Raises the speed by one eighth, e.g. 16 becomes 18.
        truebulletspeed = truebulletspeed / 8 * 9;
        rb.velocity = new Vector2(truebulletspeed, 0);
    }
}
