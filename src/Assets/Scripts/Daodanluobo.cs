/*
 * Fires projectiles along a lane. A box check at checkpoint drives the "attack" animator flag, and
 * Shoottruebullet spawns either the plain bullet or a level-specific one, chosen by chance, at
 * firepoint. RestToReady and Finishattack move the "ready" and "finish" flags between shots. While
 * isbeingyabian is true, the fashedaodan object is hidden.
 */
using UnityEngine;

public class Daodanluobo: AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public Transform picturepoint;

    public GameObject leftmax;

    public LayerMask zombies;

    public GameObject bullet;
    public GameObject onebullet;
    public GameObject twobullet;

    public GameObject picture;

    public GameObject fashedaodan;

    public SpriteRenderer virtualbullet;

    public float oneposs;//最初的火箭的触发概率
    public float twoposs;//最初的火箭的触发概率
    protected override void Start()
    {
        base.Start();
        halfsize = new Vector2(length, wide);
        virtualbullet.sortingOrder = spriteRenderer.sortingOrder+2;

        // Needs an object named leftmax in the scene. firepoint is moved to that object's x while
        // keeping its own y, so every shot starts from that fixed x.
        leftmax = GameObject.Find("leftmax");
        firepoint.position = new Vector2(leftmax.transform.position.x , firepoint.position.y);
        
    }
    protected override void Update()
    {
        base.Update();
        if(isbeingyabian)
        {
            fashedaodan.SetActive(false);
        }
    }

    public void shoottrybullet()
    {
        if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies))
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
        if (isone)
        {
            
            if (Random.Range(0, 1f) < oneposs)
            {
                Instantiate(onebullet, firepoint.position, Quaternion.identity);
            }
            else
            {
                Instantiate(bullet, firepoint.position, Quaternion.identity);
            }
            
        }
        else
        {
            // This branch covers every instance where isone is false, not only level two. With
            // twoposs 0.3, roughly 30% of these shots are twobullet and the rest are the plain
            // bullet.
            if (Random.Range(0, 1f) < twoposs)
            {
                Instantiate(twobullet, firepoint.position, Quaternion.identity);
            }
            else
            {
                Instantiate(bullet, firepoint.position, Quaternion.identity);
            }
            
        }

           
    }

    public void RestToReady()
    {
        anim.SetBool("ready", true);
        anim.SetBool("finish", false);

    }

    public void Finishattack()
    {
        anim.SetBool("finish", true);
        anim.SetBool("ready", false);
        anim.SetBool("attack", false);
    }
    
}
