/*
 * Caches its components in Start. Createdamage switches the box collider on and plays ZaAudio, so
 * hits can only register after it is called.
 */
using UnityEngine;

public class Gaojiangua : trueBullet
{
    Rigidbody2D Rb;
    BoxCollider2D coll;
    // Start is called before the first frame update

    protected override void Start()
    {
        base.Start();
        anim = GetComponent<Animator>();
        Rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<BoxCollider2D>();
    }

    public void Createdamage()
    {
        coll.enabled = true;
        SoundYinxiao.InstanceYinxiao.ZaAudio();
    }
}
