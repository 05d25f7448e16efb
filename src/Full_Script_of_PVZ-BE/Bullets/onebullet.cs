/*
 * A stationary freezing attack that passes through zombies, sets the strong freeze flag
 * truefreezebullet and skips the inherited Start. Update reapplies truebulletspeed as the velocity
 * every frame, so changing that field moves it. Separate calls enable its front and back
 * colliders, and binglongcaofinishattack destroys it.
 */
using UnityEngine;

public class onebullet : trueBullet
{
    protected CircleCollider2D onecircleCollider2D;
    protected BoxCollider2D onefront;
    protected CapsuleCollider2D oneback;
    public Rigidbody2D rb;

    // Start is called before the first frame update
    protected override void Start()
    {
        onecircleCollider2D = GetComponent<CircleCollider2D>();
        onefront = GetComponent<BoxCollider2D>();
        oneback = GetComponent<CapsuleCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        truebulletspeed = 0;
        rb.velocity = new Vector2(truebulletspeed, 0);
        cangothroughzom = true;
        truefreezebullet = true;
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
    public void oneenablefront()
    {
        onefront.enabled = true;
    }
    public void oneenableback()
    {
        oneback.enabled = true;
    }
}
