/*
 * A shooter that checks a box at its firepoint for zombies and picks an animation. With isone it
 * enters the one state with chance oneposs, and otherwise attack. The matching public methods
 * spawn onebullet or a regular shot, and Endattack clears both parameters.
 */
using UnityEngine;

public class binglongcao : AllPlants
{
    public Transform firepoint;
    public GameObject bullet;
    public GameObject onebullet;
    public GameObject twobullet;
    public float oneposs;
    public float twoposs;
    public LayerMask zombies;

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    public void Shoottrybullet()
    {
        // Nothing here sets the parameters false when no zombie is found; only Endattack clears
        // them.
        if(Physics2D.OverlapBox(firepoint.position,halfsize,0.0f,zombies))
        {
            thereisazombie = true;
            if(isone && Random.Range(0.0f,1.0f) < oneposs)
            {
                anim.SetBool("one", true);
            }
            else
            {
                anim.SetBool("attack", true);
            }
        }
        
    }

    public void Shoottruebullet()
    {
        if(istwo)
        {
            // With istwo, twoposs is the chance a shot becomes twobullet; a value of 0.25 gives
            // about one in four.
            if (Random.Range(0.0f, 1.0f) < twoposs)
            {
                Instantiate(twobullet, firepoint.position, Quaternion.identity);
            }
            else
            {
                Instantiate(bullet, firepoint.position, Quaternion.identity);
            }
        }
        else
        {
            Instantiate(bullet, firepoint.position, Quaternion.identity);
        }
        
    }

    public void SHootonebullet()
    {
        Instantiate(onebullet, firepoint.position, Quaternion.identity);
    }

    public void Endattack()
    {
        anim.SetBool("attack", false);
        anim.SetBool("one", false);
    }
}
