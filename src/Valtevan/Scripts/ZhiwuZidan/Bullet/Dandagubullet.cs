using UnityEngine;

public class Dandagubullet : trueBullet
{
    public Rigidbody2D rb;
    public BoxCollider2D coll1,coll2;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // anim is fetched again after base Start. coll1 and coll2 are never assigned here.
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();

    }
    
}
