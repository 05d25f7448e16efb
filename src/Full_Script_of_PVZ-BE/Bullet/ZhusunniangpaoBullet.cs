using UnityEngine;


public class ZhusunBullet : trueBullet
{
    BoxCollider2D coll;
    public bool istwo;
    public bool isone;
    public float oenposs;
    public float thisposs;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    protected override void Start()
    {
        // Start does not call base.Start. Only the knockback roll runs, so an oenposs of 0.25
        // gives a quarter chance.
        coll = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        if (isone)
        {
            thisposs = Random.Range(0f, 1f);
            if (thisposs < oenposs)
            {
                canjitui = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void enablecoll()
    {
        coll.enabled = true;

    }
}
