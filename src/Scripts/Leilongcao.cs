/*
 * A shooter that checks a box in front of it for colliders on the zombies layer and drives its
 * Animator from the result. Shoottruebullet and Shootfeilong then spawn the actual projectiles at
 * their own points. With istwo, Start moves the check object 2.5 units right of checkpoint and
 * enlarges the check box.
 */
using UnityEngine;

public class Leilongcao : AllPlants
{
    public GameObject checkpointobj;
    public Transform firepoint;
    public Transform checkpoint;
    public Transform feilongpoint;
    public LayerMask zombies;
    public GameObject onebullet;
    public GameObject twobullet;
    public GameObject feilongbullet;
    public float oneposs;


    protected override void Start()
    {
        base.Start();
        if(istwo)
        {
            checkpointobj.transform.position = new Vector3(checkpoint.position.x + 2.5f, checkpoint.position.y, 0.0f);
            // OverlapBox treats this value as the full box size, so the checked area becomes 10 by
            // 0.6 units.
            halfsize = new Vector2(10.0f, 0.6f);
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    public void Shoottrybullet()
    {
        if(Physics2D.OverlapBox(checkpoint.position, halfsize, 0.0f, zombies)) 
        {
            thereisazombie = true;
            if(isone)
            {
                // Float Random.Range returns a value in [0,1], so oneposs acts as a chance; 0.3
                // gives the feilong state in about three of ten attacks.
                if(Random.Range(0.0f, 1.0f) < oneposs)
                {
                    anim.SetBool("feilong", true);
                }
                else
                {
                    anim.SetBool("feilong", false);
                }
            }
            anim.SetBool("attack", true);
        }
        else
        {
            thereisazombie = false;
            anim.SetBool("attack", false);
            anim.SetBool("feilong", false);
        }
    }

    public void Shoottruebullet()
    {
        if(isone)
        {
            Instantiate(onebullet, firepoint.position, Quaternion.identity);
        }
        else
        {
            Instantiate(twobullet,firepoint.position, Quaternion.identity);
        }
    }
    public void Shootfeilong()
    {
        Instantiate(feilongbullet, feilongpoint.position, Quaternion.identity);
    }
}
