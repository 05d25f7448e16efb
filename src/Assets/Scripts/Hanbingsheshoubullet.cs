/*
 * Flies right at truebulletspeed and calls disappear after lastingtime; the base Start is not run.
 */
using UnityEngine;

public class Hanbingsheshoubullet : trueBullet
{
    Rigidbody2D rb;
    public bool isone;
    protected override void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(truebulletspeed, 0);
        Invoke("disappear", lastingtime);
    }

    // Update is called once per frame
    void Update()
    {
        // For isone, a hit schedules disappear 0.05 seconds later, and the Invoke is issued again
        // on each frame while hitzombie stays true.
        if (isone)
        {
            if (hitzombie)
            {
                Invoke("disappear", 0.05f);
            }
        }
    }
}
