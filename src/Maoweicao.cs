/*
 * Fires at a target held by the shared MaoweicaoPool. Shoottrybullet turns the attack animation on
 * while the pool's LeftMaxZombie is set and is not the pool object itself. Shootonetruebullet
 * refreshes the target, then asks the pool for one-damage with isone or normal damage otherwise.
 */
using UnityEngine;

public class Maoweicao : AllPlants
{
	public GameObject pool;
	public GameObject poolprefab;
	MaoweicaoPool poolscp;
	public GameObject LeftMaxZombie;
    public Transform firepoint;
    BoxCollider2D coll;
	protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();

        pool = GameObject.Find("MaoweicaoPool(Clone)");
		if (pool == null)
		{
			// This pool is created at (20, 0), not at (40, 40) like the other plants' pools.
			pool = Instantiate(poolprefab, new Vector3(20f, 0f, 0f), Quaternion.identity);
		}
		poolscp = pool.GetComponent<MaoweicaoPool>();
        if(transform.position.x <10) //for save scene0
        {
            coll.enabled= false;
        }
           
	}

    protected override void Update()
	{
		base.Update();


    }

    public void Shootonetruebullet()
    {
        FindLeftMaxZombie();                  

        if (isone)
        {
            poolscp.Createonedamage(LeftMaxZombie, firepoint.position);
        }
        else
        {
            poolscp.Createdamage(LeftMaxZombie, firepoint.position);
        }

	}

    public void FindLeftMaxZombie()
    {
        // Without a usable target, the pool object itself is stored as the target, so the pool
        // receives that object instead of null.
        if(poolscp.LeftMaxZombie != null &&poolscp.LeftMaxZombie != pool )
        {
            LeftMaxZombie = poolscp.LeftMaxZombie;
        }
        else
        {
            LeftMaxZombie = pool;
        }
    }
	

    public void Shoottrybullet()
    {

        if (poolscp.LeftMaxZombie != null && poolscp.LeftMaxZombie != pool)
        {
            LeftMaxZombie = poolscp.LeftMaxZombie;
			anim.SetBool("attack", true);
        }
        else
        {
			anim.SetBool("attack", false);
		}
    }
}
