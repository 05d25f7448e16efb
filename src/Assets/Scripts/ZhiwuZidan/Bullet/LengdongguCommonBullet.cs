using UnityEngine;

public class LengdongguCommonBullet : trueBullet
{
    float startx;
    Rigidbody2D rb;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rb=GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(truebulletspeed, 0);
        // The limit is fixed at spawn, so the bullet disappears after moving 5.6 units to the
        // right.
        startx=transform.position.x+ 5.6f;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x > startx)
        {
            disappear();
        }
    }
}
