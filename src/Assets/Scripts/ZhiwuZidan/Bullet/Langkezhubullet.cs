/*
 * A bullet whose collider and sound are switched through public methods. With isone set, it starts
 * moving at truebulletspeed 0.25 s after Start. Without isone, Start gives it no velocity.
 */
using UnityEngine;

public class Langkezhubullet : trueBullet
{
    BoxCollider2D coll;
    Rigidbody2D rb;
    public bool isone;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        coll= GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        if(isone)
        {
            Invoke("tuci", 0.25f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Enableboxcoll()
    {
        coll.enabled = true;
    }
    public void Disableboxcoll()
    {
        coll.enabled = false;
    }
    public void tuci()
    {
        rb.velocity = new Vector2(truebulletspeed, 0);
    }
    public void Sound()
    {
        GetComponent<AudioSource>().Play();
    }
}
