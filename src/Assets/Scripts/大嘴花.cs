/*
 * Short strike that flies right at speed for t seconds with damage 1800. On touching the zombies
 * layer, it makes targets tagged small, middle or car call Disappear. Once hitzombie is set,
 * Update calls disappear.
 */
using UnityEngine;

public class 大嘴花 : trueBullet
{
    public float speed = 10f;
    public float t = 0.2f;
    Rigidbody2D rb;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        damage = 1800f;
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(speed, 0);
        // With the defaults (speed 10, t 0.2) it covers about 2 units before disappearing.
        Invoke("disappear", t);
    }

    // Update is called once per frame
    void Update()
    {
        if (hitzombie)
        {
            disappear();
        }
    }

    /// <summary>
    /// Declared with new, so it hides the base handler and calls it before its own effect.
    /// </summary>
    protected new void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            AllZombies zom = other.GetComponent<AllZombies>();
            if (other.gameObject.tag == "small" || other.gameObject.tag == "middle" || other.gameObject.tag == "car")
            {
                zom.Disappear();
            }
        }
        
    }
}
