/*
 * Shoots trueBulletPrefab while a zombie is in a box at checkpoint, and separately crouches while
 * a zombie is inside a nine-by-nine box around center. Each crouch calls downtimes, which raises
 * sitdowntimes. With isone, that count speeds up the animator; with istwo, each crouch heals addHP
 * up to DanxiaogumaxHP. The crouch methods chain the animator flags down, finishdown, isupping and
 * idle.
 */
using UnityEngine;

public class danxiaogu : AllPlants
{
	[SerializeField] public Transform firepoint;
	[SerializeField] public Transform checkpoint;
	[SerializeField] public LayerMask zombies;

	[SerializeField] public GameObject trueBulletPrefab;

    public bool ninemutiplynine;
    public Vector2 center;
    public Vector2 range;
    public float nine;

    public float sitdowntimes;
    public float animspeed;
    public float maxspeed = 3;

    public float addHP = 300;
    public float DanxiaogumaxHP = 3000f;

    protected override void Start()
	{
		base.Start();
        suncost = 25;
        halfsize = new Vector2(length, wide);

        // center and range are fixed in Start, so moving the plant or changing nine later does not
        // move or resize the crouch box.
        center = new Vector2(transform.position.x, transform.position.y - 0.2f);
        range = new Vector2(nine,nine);
        if (istwo)
        {
            maxHP = DanxiaogumaxHP;
        }
	}

	protected override void Update()
	{
		base.Update();

        if(isone)
        {
            // Example: 5 crouches give 5 / 10 + 1 = 1.5. From 20 crouches on, the speed stays at
            // the maxspeed of 3.
            animspeed = (sitdowntimes / 10) + 1;
            if (animspeed > maxspeed)
            {
                animspeed = maxspeed;
            }
            anim.speed = animspeed;
        }

		if (thereisazombie)
        {
            anim.SetBool("idle", false);
            anim.SetBool("create", true);

            return;
		}
		anim.SetBool("idle", true);
		anim.SetBool("create", false);
	}

    #region Attack 

    public void shoottrybullet()
    {
        Collider2D collider = Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies);
        if (collider)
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
        Vector2 firePointv = firepoint.position;
		GameObject bulletObj = Instantiate(trueBulletPrefab, firePointv, Quaternion.identity);
		trueBullet bullet = bulletObj.GetComponent<trueBullet>();
        SoundYinxiao.InstanceYinxiao.XiaopenguAudio();
        
	}

    #endregion

    public void checkdownandup()
    {
        // OverlapBox takes a full size, so a nine of 2 gives a box 2 units wide, not 4.
        Collider2D collider = Physics2D.OverlapBox(center, range, 0, zombies);
        if (collider)
        {
            ninemutiplynine = true;
            anim.SetBool("down", true);
        }
        else
        {
            ninemutiplynine = false;
        }
    }

    public void finishdown()
    {
        anim.SetBool("finishdown", true);
    }
    public void readytoup()
    {
        // The plant leaves the crouch only after checkdownandup has cleared ninemutiplynine;
        // otherwise the down flag stays set.
        if (!ninemutiplynine)
        {
            anim.SetBool("down", false);
            anim.SetBool("isupping", true);
        }
    }
    public void finishup()
    {
        anim.SetBool("isupping", false);
        anim.SetBool("idle", true);
        anim.SetBool("finishdown", false);
    }

    public void downtimes()
    {
        sitdowntimes++;
        if(istwo)
        {
            // Example: HP 2900 plus an addHP of 300 gives 3200, which is clipped to 3000.
            HP = HP + addHP;
            if(HP>DanxiaogumaxHP)
            {
                HP = DanxiaogumaxHP;
            }     
        }

    }


}
