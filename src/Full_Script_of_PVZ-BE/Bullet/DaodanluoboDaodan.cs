/*
 * A missile that waits in place until StartMove gives it velocity, then flies right. Once it
 * passes the x of the "lastground" object, it spawns boom slightly below itself and destroys
 * itself, unless isboom is set. Start skips the inherited setup and schedules disappear after
 * lastingtime.
 */
using UnityEngine;


public class DaodanluoboDaodan : trueBullet
{
    private Rigidbody2D rb;
    public GameObject lastground;
    public GameObject boom;
    public GameObject push;
    BoxCollider2D coll;
    public bool isboom;
    public bool isone;
    public bool useonce;
    // Start is called before the first frame update
    protected override void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<BoxCollider2D>();
         Invoke("disappear", lastingtime);
        lastground = GameObject.Find("lastground");
    }

    // Update is called once per frame
    void Update()
    {
        
        // If no lastground object is found in the scene, boom is never spawned and only the
        // disappear timer ends the missile.
        if (!isboom&&lastground!=null&&transform.position.x>lastground.transform.position.x)
        {
                if (isone)
                {
                    Instantiate(boom, new Vector3(transform.position.x, transform.position.y - 0.2f, 0), Quaternion.identity);
                }
                if (!isone)
                {
                    Instantiate(boom, new Vector3(transform.position.x - 0.3f, transform.position.y - 0.2f, 0), Quaternion.identity);
                }
                Destroy(gameObject);
                rb.velocity = new Vector2(0,0);
            
        }

    }
    public void DisableColl()
    {
        coll.enabled = false;
    }
    public void StartMove()
    {
        rb.velocity = new Vector2(truebulletspeed, 0);
        // useonce stops push from spawning a second time when StartMove runs again.
        if (isone&&!useonce)
        {
            useonce = true;
            Instantiate(push, transform.position, Quaternion.identity);
        }
    }
}
