/*
 * Aims shots using tryBullet objects. shoottrybullet spawns one and tracks it in tryBullets.
 * Update reads each one's hitzombie to set the animator and, on a hit while no target is held,
 * stores its position in attackpoint. shoottruebullet spawns shots at firepoint and sends each one
 * with SetDestination from startpoint to attackpoint. returntozero clears the target so the next
 * hit sets a new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class xiguatoushou : AllPlants
{
    public Transform firepoint;
    public Transform trybulletfirepoint;
    public Vector3 attackpoint;
    public Vector3 startpoint;
    public Vector3 rotateangle;
    public float Randomthistime = 1;//该变量会在shoottruebullet函数中被随机赋值
    public float firerange = 20;
    public float twoposs;
    public float onepos;

    public GameObject tryBulletPrefab;
    public GameObject trueBulletPrefab;
    public GameObject onebulletprefab;
    public GameObject twobulletprefab;


    /// <summary>
    /// Holds only tryBullets still alive; each entry is removed in Update when its object is
    /// destroyed.
    /// </summary>
    private List<tryBullet> tryBullets = new List<tryBullet>();

    protected override void Start()
    {
        base.Start();
        attackpoint = firepoint.position;
        startpoint = firepoint.position;
        rotateangle = new Vector3(0, 0, -90);
    }

    protected override void Update()
    {
        base.Update();

        //子弹伸缩逻辑
        foreach (tryBullet trybullet in tryBullets)
        {
            // Each tryBullet in turn overwrites checkhitzonbie and the animator flags, so the last
            // one in the list decides them.
            checkhitzonbie = trybullet.hitzombie;
            if (trybullet.hitzombie)
            {
                anim.SetBool("idle", false);
                anim.SetBool("create", true);
                // attackpoint equal to firepoint.position means no target is held. Unity's Vector3
                // == compares approximately.
                if (attackpoint == firepoint.position)
                {
                    attackpoint = trybullet.transform.position;
                }
            }
            if (!trybullet.hitzombie)
            {
                anim.SetBool("idle", true);
                anim.SetBool("create", false);
            }

            if (!trybullet.hitzombie && trybullet.transform.position.x > 6.9f )
            {
                trybullet.hitzombie = false;
                
            }

            // tryBullets more than firerange (20 by default) past firepoint, or beyond x 20, are
            // removed. return ends the loop right after the list changes, because continuing a
            // foreach over a modified List throws. So at most one is removed per frame.
            if (trybullet.transform.position.x > firepoint.position.x + firerange)
            {
                Destroy(trybullet.gameObject);
                tryBullets.Remove(trybullet);
                trybullet.hitzombie = false;

                return;
            }
            if (trybullet.transform.position.x > 20)
            {
                Destroy(trybullet.gameObject);
                tryBullets.Remove(trybullet);
                trybullet.hitzombie = false;
                return;
            }
        }
    }
    public void shoottrybullet()
    {
        
        Vector2 trybulletpos = trybulletfirepoint.position;
        GameObject go = Instantiate(tryBulletPrefab, trybulletpos, Quaternion.identity);
        tryBullet tb = go.GetComponent<tryBullet>();
        tryBullets.Add(tb);
    }

    public void shoottruebullet()
    {

        if (!istwo && !isone)
        {
            Createcommonbullet();
        }

        if (isone)
        {
            // With onepos 0.2, roughly one shot in five uses the level-one prefab and the rest are
            // common bullets.
            Randomthistime = Random.Range(0f,1f);

            if (Randomthistime < onepos)
            {
                Createonebullet();
            }
            else
            {
                Createcommonbullet();
            }
            
        }

        if (istwo)
        {
            Randomthistime = Random.Range(0f, 1f);

            if(Randomthistime < twoposs)
            {
                Createtwobullet();
            }
            else
            {
                Createcommonbullet();
            }


        }

        
    }

    public void returntozero()
    {
        attackpoint = firepoint.position;
    }

    public void Createcommonbullet()
    {
        GameObject bullet =  Instantiate(trueBulletPrefab, firepoint.position, Quaternion.identity);
        // Each shot is turned 270 degrees about z before its 西瓜 component gets the target and
        // start points.
        bullet.transform.rotation = Quaternion.Euler(0, 0, 270);
        bullet.GetComponent<西瓜>().SetDestination(attackpoint, startpoint);
    }

    public void Createonebullet()
    {
        GameObject bullet = Instantiate(onebulletprefab, firepoint.position, Quaternion.identity);
        bullet.transform.rotation = Quaternion.Euler(0, 0, 270);
        bullet.GetComponent<西瓜>().SetDestination(attackpoint, startpoint);
    }

    public void Createtwobullet()
    {
        GameObject bullet = Instantiate(twobulletprefab, firepoint.position, Quaternion.identity);
        bullet.transform.rotation = Quaternion.Euler(0, 0, 270);
        bullet.GetComponent<西瓜>().SetDestination(attackpoint, startpoint);
    }
}
