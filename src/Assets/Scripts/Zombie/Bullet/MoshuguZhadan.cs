/*
 * Flies right, with a random vertical speed between -2 and 2 when israndon is set. After a zombie
 * hit it spawns boom and destroys itself 0.1 s later.
 */
using UnityEngine;

public class MoshuguZhadan : trueBullet
{
    public GameObject boom;
    bool hascreateyanwu;
    Rigidbody2D rb;
    public bool israndon;
    public float randomspeed;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        if (!israndon)
        {
            rb.velocity = new Vector2(truebulletspeed, 0);
        }
        else
        {
            randomspeed = Random.Range(-2f, 2f);
            rb.velocity = new Vector2(truebulletspeed, randomspeed);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (hitzombie)
        {
            Invoke("disappear", 0.1f);
            Invoke("Createyanwu", 0.1f);
        }
    }
    public void Createyanwu()
    {
        // Update queues another call every frame until the object is gone, so this flag limits the
        // effect to one boom.
        if (!hascreateyanwu)
        {
            hascreateyanwu = true;
            Instantiate(boom, transform.position, Quaternion.identity);
        }
    }
}
