/*
 * A projectile that flies right and picks its animation by variant. isone and istwo each set their
 * own flag and can both be set, while "common" is used only when neither is. The bullet destroys
 * itself after hitting a zombie unless istwo is set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Qiliushuixianhuabullet : trueBullet
{
    public bool isone;
    public bool istwo;
    private Rigidbody2D rb;
    
    protected override void Start()
    {
        base.Start();
        rb= GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(truebulletspeed, 0);
        anim = GetComponent<Animator>();
        if (isone)
        {
            anim.SetBool("isone", true);
        }
        if (istwo)
        {
            anim.SetBool("istwo", true);
        }
        if (!isone&&!istwo)
        {
            anim.SetBool("common", true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (hitzombie&&!istwo)
        {
            Destroy(gameObject);
        }
    }
}
