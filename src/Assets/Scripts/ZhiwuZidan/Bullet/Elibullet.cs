using UnityEngine;

/// <summary>
/// Base bullet that flies straight at truebulletspeed and is removed on its first frame after
/// touching a zombie.
/// </summary>
public class Elibullet : trueBullet
{
    Rigidbody2D rb;
    BoxCollider2D coll;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        coll=GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();


        rb.velocity = new Vector2(truebulletspeed, 0);
    }

    // Update is called once per frame
    void Update()
    {
       
        // hitzombie is set by the inherited trigger handler, so the bullet is removed one frame
        // after any zombie contact.
        if (hitzombie)
        {
            Destroy(gameObject);
            SoundYinxiao.InstanceYinxiao.PeahitAudio();
        }
    }
    
}
