/*
 * A shooter that sets its attack animation from a zombie box check. On Shoottruebullet it spawns
 * either a commonbullet or a special projectile, chosen by chance and the inherited flags.
 */
using UnityEngine;

public class Qiliushuixianhua : AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public LayerMask zombies;
    public GameObject commonbullet;
    public GameObject onebullet;
    public GameObject twobullet;
    public float oneposs;
    public float twoposs;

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
        if( Physics2D.OverlapBox(checkpoint.position,halfsize,0.0f,zombies))
        {
            thereisazombie = true;
            anim.SetBool("attack", true);
        }
        else
        {
            thereisazombie = false;
            anim.SetBool("attack", false);
        }
    }

    public void Shoottruebullet()
    {
        // isone and istwo are tested independently, so with both true one call can spawn two
        // projectiles. The plain commonbullet at the end runs only when both are false.
        if(isone)
        {
            if(Random.Range(0.0f,1.0f) < oneposs)
            {
                Instantiate(onebullet, firepoint.position, Quaternion.identity);
            }
            else
            {
                Instantiate(commonbullet, firepoint.position, Quaternion.identity);
            }
        }
        if(istwo)
        {
            if(Random.Range(0.0f, 1.0f) < twoposs)
            {
                // This special projectile spawns at x 0 in the firepoint's row, not at the
                // firepoint itself.
                Instantiate(twobullet,new Vector3(0.0f,firepoint.position.y,0.0f),Quaternion.identity);
            }
            else
            {
                Instantiate(commonbullet,firepoint.position,Quaternion.identity);
            }
        }
        if(!istwo && !isone)
        {
            Instantiate(commonbullet, firepoint.position, Quaternion.identity);
        }
    }
}
