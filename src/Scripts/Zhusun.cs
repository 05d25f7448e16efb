/*
 * A melee-style plant that checks its box for zombies every frame. When a zombie is present and no
 * attack cycle is running, it moves its Animator from idle to attack. Attacktodown, Downtoback and
 * Backtoidle then step through the down and back states, and isattacking stays true across that
 * cycle. With isone, the spawned attack object is attonebullet instead.
 */
using UnityEngine;

public class Zhusun : AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public LayerMask zombies;
    public GameObject attack;
    public GameObject attonebullet;
    public GameObject twobullet;
    public float twoposs;
    public float thistimerandom;
    public float animspeed;
    public bool isattacking;
    public bool createsuper;
    public BoxCollider2D coll;
    public int touchtimes;

    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        halfsize = new Vector2 (length,wide);
        if(isone)
        {
            attack = attonebullet;
        }
    }
    protected override void Update()
    {
        base.Update();
        shoottrybullet();
        if(thereisazombie && !isattacking)
        {
            anim.SetBool("idle", false);
            anim.SetBool("attack", true);
        }
    }

    public void shoottrybullet()
    {
        if(Physics2D.OverlapBox(checkpoint.position,halfsize,0.0f,zombies))
        {
            thereisazombie = true;
        }
        else
        {
            thereisazombie = false;
        }
    }

    public void shoottruebullet()
    {
        // With istwo, the first shot ever spawns twobullet 5.16 units to the right and sets
        // createsuper, so every later shot spawns attack at firepoint.
        if(istwo&&!createsuper)
        {
            createsuper = true;
            Instantiate(twobullet, new Vector3(gameObject.transform.position.x + 5.16f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
        }
        else
        {
            Instantiate(attack, firepoint.position, Quaternion.identity);
        }
        
    }

    public void Attacktodown()
    {
        anim.SetBool("attack", false);
        anim.SetBool("down", true);
        isattacking = true;
    }

    public void Downtoback()
    {
        anim.SetBool("down", false);
        anim.SetBool("back", true);
    }

    public void Backtoidle()
    {
        anim.SetBool("back", false);
        anim.SetBool("idle",true);
        isattacking = false;
    }

    /// <summary>
    /// OnMouseDown needs a collider on this object. With istwo, each click adds one and schedules a
    /// reset one second later, so three clicks within a second of the first set the two animation
    /// parameter.
    /// </summary>
    private void OnMouseDown ()
    {
        if(istwo)
        {
            touchtimes++;
            Invoke("Touchzero", 1f);
        }
        if(touchtimes >= 3)
        {
            anim.SetBool("two", true);
        }
    }
    public void Touchzero()
    {
        touchtimes = 0;
    }

    public void Shoottwobullet()
    {
        Instantiate(twobullet, new Vector3(transform.position.x + 5.16f, transform.position.y, transform.position.z), Quaternion.identity);
    }
}
