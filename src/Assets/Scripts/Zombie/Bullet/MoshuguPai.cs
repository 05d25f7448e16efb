/*
 * Fires at truebulletspeed, optionally with a random upward or downward drift. On a zombie hit it
 * spawns jinse at its position and destroys itself.
 */
using UnityEngine;

public class MoshuguPai : trueBullet
{
    Rigidbody2D rb;
    BoxCollider2D coll;
    public GameObject jinse;
    public float randomspeed;
    public bool israndom;

    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        if (israndom)
        {
            // Both branches take half the vertical speed off the horizontal speed: truebulletspeed
            // 5 with vertical -1.2 or 1.2 gives 4.4.
            if (Random.Range(0f, 1f) < 0.5f)
            {
                randomspeed = Random.Range(-2f, -0.5f);
                rb.velocity = new Vector2(truebulletspeed + randomspeed / 2f, randomspeed);

            }
            else
            {
                randomspeed = Random.Range(0.5f, 2f);
                rb.velocity = new Vector2(truebulletspeed - randomspeed / 2f, randomspeed);

            }
        }
        else
        {
            rb.velocity = new Vector2(truebulletspeed, 0);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (hitzombie)
        {
            Instantiate(jinse, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

    }
}
