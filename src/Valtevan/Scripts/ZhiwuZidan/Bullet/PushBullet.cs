using UnityEngine;

public class PushBullet : trueBullet
{
    Rigidbody2D rb;
    public GameObject lastground;
    // Start is called before the first frame update
    protected override void Start()
    {
        // Base Start is skipped, so anim stays unset and disappear is scheduled regardless of
        // haspool.
        rb = GetComponent<Rigidbody2D>();


        rb.velocity = new Vector2(truebulletspeed, 0);
        Invoke("disappear",lastingtime);
        lastground = GameObject.Find("lastground");
    }

    // Update is called once per frame
    void Update()
    {
        if(lastground!=null)
        {
            // Also ends once past lastground's x. If lastground is not found, only the timer ends
            // it.
            if(transform.position.x > lastground.transform.position.x)
            {
                disappear();
            }
        }
       
    }
}
