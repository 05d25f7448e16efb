using UnityEngine;

public class wantoutrybullet : tryBullet
{
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // Base Start has already applied 100, so 20 takes effect from the first Update.
        trybulletspeed = 20f;

    }

    // Update is called once per frame
    void Update()
    {
        rb.velocity = new Vector2(trybulletspeed, 0);
    }
   
   
}
