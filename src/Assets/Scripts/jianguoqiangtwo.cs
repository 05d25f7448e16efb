/*
 * Runs base Start, caches its Animator, collider and body, and plays JianguoqiangboomAudio once
 * when it appears.
 */
using UnityEngine;

public class jianguoqiangtwo : trueBullet
{
    public Rigidbody2D rb;
    protected BoxCollider2D BoxCollider2D;

    protected override void Start()
    {
        base.Start();
        anim = GetComponent<Animator>();
        BoxCollider2D = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        SoundYinxiao.InstanceYinxiao.JianguoqiangboomAudio();
    }
}
