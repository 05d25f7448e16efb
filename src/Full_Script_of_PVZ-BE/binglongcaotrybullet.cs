using UnityEngine;

public class binglongcaotrybullet : tryBullet
{
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // This is set after base.Start, and Update forces a velocity of 0.1 every frame.
        trybulletspeed = 0.1f;

    }

    // Update is called once per frame
    void Update()
    {
        rb.velocity = new Vector2(trybulletspeed, 0);
        
    }
    public void destroybinglongcaotrybullet()
    {
        Destroy(gameObject);
    }
}
