/*
 * Spawns follow-up prefabs at the object's position and can switch off its box collider; Start
 * plays CherryBoomAudio once. DisAbleBoxCollider uses the collider cached in Start, so it must not
 * run before Start.
 */
using UnityEngine;

public class CherryBoomBullet : trueBullet
{
    public bool isone;
    public bool istwo;
    public GameObject fenlie1;
    public GameObject fenlie2;
    public GameObject yingtaotudou;
    public Rigidbody2D rb;
    protected BoxCollider2D BoxCollider2D;
    protected override void Start()
    {
        base.Start();
        BoxCollider2D = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        SoundYinxiao.InstanceYinxiao.CherryBoomAudio();
    }
    public void Different()
    {
        // isone and istwo are checked separately: with both set all three prefabs spawn, and with
        // neither nothing spawns.
        if (isone)
        {
            Instantiate(fenlie1, this.transform.position, Quaternion.identity);
            Instantiate(fenlie2, this.transform.position, Quaternion.identity);
        }
        if (istwo)
        {
            Instantiate(yingtaotudou, this.transform.position, Quaternion.identity);
            
        }
    }

    public void DisAbleBoxCollider()
    {
        BoxCollider2D.enabled = false;
    }
}
