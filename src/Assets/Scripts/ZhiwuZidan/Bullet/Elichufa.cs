/*
 * Moves a bullet horizontally, and its mode decides what happens at the edges: it is removed past
 * the right marker, bounces between the markers, or wraps once to the left. Start finds the
 * "lastground" and "leftmax" scene objects that Update compares against. Start also schedules the
 * lifetime removal itself instead of calling the base Start. In mode 4, touching a plant that
 * carries an Eli component while moving right queues a delayed spawn of a commeneli copy behind
 * the bullet.
 */
using UnityEngine;

public class Elichufa : trueBullet
{

    public int mode, times, numbers;
    public Eli onehiteli;
    public GameObject commeneli,lastground,leftmax;
    Rigidbody2D rb;
    BoxCollider2D coll;
    public float twoposs;
    // Start is called before the first frame update
    protected override void Start()
    {

        lastground=GameObject.Find("lastground");
        leftmax=GameObject.Find("leftmax");
        rb = GetComponent<Rigidbody2D>();
        coll=GetComponent<BoxCollider2D>();
        rb.velocity = new Vector2(truebulletspeed, 0);
        Invoke("disappear", lastingtime);
    }

    // Update is called once per frame
    void Update()
    {
        // At each edge crossing in mode 2, the bullet either reverses and speeds up with chance
        // twoposs, or is destroyed. For example, speed 4 becomes -4.8, then 5.76 on the next
        // bounce, and the sprite is mirrored to match.
        if(mode == 2)
        {
            if (transform.position.x > lastground.transform.position.x + 2 && rb.velocity.x > 0)
            {
                if (Random.Range(0f, 1f) < twoposs)
                {

                    truebulletspeed *= -1.2f;
                    transform.localScale = new Vector3(-1, 1, 1);
                    rb.velocity = new Vector2(truebulletspeed, 0);
                }
                else
                {
                    Destroy(gameObject);
                }
            }
            if(transform.position.x < leftmax.transform.position.x - 1 && rb.velocity.x < 0)
            {
                if (Random.Range(0f, 1f) < twoposs)
                { 
                    truebulletspeed *= -1.2f;
                    transform.localScale = new Vector3(1, 1, 1);
                    rb.velocity = new Vector2(truebulletspeed, 0);
                }
                else
                {
                    Destroy(gameObject);
                }
            }
        }
        if (mode == 0 || mode == 4)
        {
            if (transform.position.x > lastground.transform.position.x + 2)
            {
                Destroy(gameObject);
            }
        }
        if(mode == 1)
        {
            if (transform.position.x > lastground.transform.position.x + 2)
            {
                // Mode 1 wraps only once: the bullet reappears 2 units left of leftmax at the same
                // height and switches to mode 4, so its next right-edge crossing destroys it.
                transform.position = new Vector3(leftmax.transform.position.x - 2, transform.position.y, 0);
                mode = 4;
            }
        }
            
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (mode ==4 && other.gameObject.layer == LayerMask.NameToLayer("plants"))
        {
            
            onehiteli = other.gameObject.GetComponent<Eli>();
            if (onehiteli != null && rb.velocity.x > 0)
            {
                times++;
                // Each qualifying plant hit delays its spawn further than the last: the first is
                // queued at 0.55 s, the second at 0.9 s.
                Invoke("Createcommoneli",times*0.35f+0.2f);
                onehiteli = null;
            }
            
        }

    }
    public void Createcommoneli()
    {
        numbers++;
        // numbers grows with each spawn, so copies appear 1, 2, 3 units behind the position the
        // bullet has when the delayed call runs.
        Instantiate(commeneli, new Vector3(transform.position.x-numbers, transform.position.y), Quaternion.identity);

    }
    public void resetspeed()
    {
        rb.velocity = new Vector2(truebulletspeed, 0);
        coll.enabled=true;
    }
}
