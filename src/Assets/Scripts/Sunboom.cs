using UnityEngine;

public class Sunboom : trueBullet
{
    Rigidbody2D rb;
    CircleCollider2D coll;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<CircleCollider2D>();
    }
    public void enablecoll()
    {
        coll.enabled = true;
    }
}
