/*
 * A bowling ball that rolls right at truebulletspeed. Without istwo, its collider turns off at the
 * first zombie contact. With istwo, the first hit turns it diagonal at 1.29 per second, up or down
 * at random, and every second it pulses its collider on for 0.03 seconds. A zombie touched during
 * a pulse, or a step that would pass the upmax or downmax marker, flips its vertical direction.
 */
using UnityEngine;

public class MidiBaolingqiu : trueBullet
{
    public bool istwo;
    public bool firsthitzombie;
    public bool startrunperone;
    public int upordown;
    private BoxCollider2D coll;
    private Rigidbody2D rb;
    public GameObject upmaxmidi;
    public GameObject downmaxmidi;
    public bool thistimehit;
    public float yspeed = 1.29f;
    public float startymidi;
    protected override void Start()
    {
        base.Start();

        startymidi = transform.position.y;
        coll = GetComponent<BoxCollider2D>();
       
        rb = GetComponent<Rigidbody2D>();

        upmaxmidi = GameObject.Find("upmax");
        downmaxmidi = GameObject.Find("downmax");

        rb.velocity = new Vector2(truebulletspeed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // hitzombie comes from the inherited hit handling. firsthitzombie latches it, and
        // startrunperone keeps the diagonal start from happening more than once.
        if (hitzombie)
        {
            firsthitzombie = true;

        }
        if (firsthitzombie && !startrunperone&&istwo)
        {
            Invoke("RunPerOne", 1);
            coll.enabled = false;
            if (Random.Range(0, 2) == 0)
            {
                rb.velocity = new Vector2(truebulletspeed, 1.29f);
            }
            else
            {
                rb.velocity = new Vector2(truebulletspeed, -1.29f);
            }
            startrunperone = true;
        }
        if (istwo&&thistimehit)
        {
            thistimehit = false;
            rb.velocity = new Vector2(truebulletspeed, -rb.velocity.y);
            Invoke("Disenablecoll", 0.03f);

        }
    }
    public void RunPerOne()
    {
        // At 1.29 per second and one call per second, each step moves about 1.29 vertically, so
        // this checks whether the next step would pass a marker. For example, at y 3 with upmax at
        // 4 the direction flips.
        if (transform.position.y + 1.29f > upmaxmidi.transform.position.y)
        {
            thistimehit = true;
        }
        else
        {
            if (transform.position.y - 1.29f < downmaxmidi.transform.position.y)
            {
                thistimehit=true;
            }
            
        }
        // RunPerOne reschedules itself for as long as the ball exists.
        Invoke("RunPerOne", 1);
        coll.enabled = true;
        Debug.Log(transform.position.y - startymidi);
        Invoke("Disenablecoll", 0.03f);
    }
    public void Disenablecoll()
    {
        coll.enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        base.OnTriggerEnter2D(collision);
       if(collision.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            thistimehit = true;
            coll.enabled = false;
        }
    }

}
