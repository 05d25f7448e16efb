using UnityEngine;

public class Moshugumaozi : trueBullet
{
    public GameObject disappearcoll;
    Rigidbody2D rb;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(truebulletspeed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Stops in place and plays hit on contact. Removal is left to the base timer.
        if (hitzombie)
        {
            anim.SetBool("hit", true);
            rb.velocity = new Vector2(0, 0);
        }
    }
    public void CreateDisappear()
    {
        Instantiate(disappearcoll, transform.position, Quaternion.identity);
    }
}
