/*
 * A shooter whose check box is sized from the inherited length and wide and tested on every
 * shoottrybullet call. Attack starts only when a zombie is present and the call counter exceeds a
 * fresh random threshold. shoottruebullet fires one projectile and clears attack.
 */
using UnityEngine;

public class Mianxiaoxue : AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public LayerMask zombies;
    public GameObject trueBulletPrefab;
    public GameObject onebullet;
    public GameObject twobullet;
    public int count;
    public int thisneedcount;
    public int maxcount;

    protected override void Start()
    {
        base.Start();
        halfsize = new Vector2(length, wide);
    }

    protected override void Update()
    {
        base.Update();
    }

    public void shoottrybullet()
    {
        if(Physics2D.OverlapBox(checkpoint.position, halfsize, 0.0f, zombies)) 
        {
            thereisazombie = true;
        }
        else
        {
            thereisazombie = false;
        }
        count++;
        // The int overload of Random.Range excludes maxcount, so with maxcount 3 the threshold is
        // 0, 1 or 2. count resets only when an attack starts, so calls made without a zombie keep
        // raising it.
        thisneedcount = Random.Range(0, maxcount);
        if (thereisazombie && count > thisneedcount)
        {
            count = 0;
            anim.SetBool("attack", true);
        }
    }

    public void shoottruebullet()
    {
        if(isone)
        {
            Vector2 thefirepoint = firepoint.position;
            
            Instantiate(onebullet, thefirepoint, Quaternion.identity);
        }
        else if(istwo)
        {
            Vector2 thefirepoint = firepoint.position;
            Instantiate(twobullet, thefirepoint, Quaternion.identity);
        }
        else
        {
            Instantiate(trueBulletPrefab, firepoint.position, Quaternion.identity);
        }
        anim.SetBool("attack", false);
    }
}
