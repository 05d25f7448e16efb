/*
 * Each frame it looks for a danxiaogu tagged AfraidMushroom in a circle ahead of the plant and
 * keeps the first one found. Animator bools then run a cycle. Checkwolf starts an attack when that
 * mushroom's ninemutiplynine is set and spends one of houtimes. Shoottoidletodown returns to idle
 * and sets down once houtimes reaches zero. Downtosleep sleeps for sleeptinme seconds, and
 * Uptoidle restores houtimes to 3.
 */
using UnityEngine;

public class Dandagu : AllPlants
{
	public float sleeptinme = 20f;

	public Transform firepoint;

	public float radious = 1f;

	public bool thereisAfraid;

	public GameObject bullet;

	public GameObject onebullet;

	public danxiaogu afraidMushroom;

	public int houtimes = 3;

	public int afraidnum;

	protected override void Start()
	{
		base.Start();
		if(istwo)
		{sleeptinme = 10f;}
	}

	protected override void Update()
	{
		base.Update();
		Collider2D[] colls = Physics2D.OverlapCircleAll(new Vector2(transform.position.x + 1.29f, transform.position.y), radious);
		// Cleared every frame so a mushroom that has left the circle is forgotten.
		thereisAfraid = false;
		afraidMushroom = null;
		foreach (Collider2D coll in colls)
		{
			afraidnum = 0;
			if (coll.CompareTag("AfraidMushroom"))
			{
				afraidMushroom = coll.GetComponent<danxiaogu>();
				afraidnum++;
				if (afraidMushroom != null)
				{
					thereisAfraid = true;
					break;
				}
			}
			else if (afraidnum == 0)
			{
				thereisAfraid = false;
				afraidMushroom = null;
			}
		}
	}

	public void Shootjitui()
	{
		if (isone)
		{
			Instantiate(onebullet, firepoint.position, Quaternion.identity);
		}
		else
		{
			Instantiate(bullet, firepoint.position, Quaternion.identity);
		}
		if (afraidMushroom != null)
		{
			afraidMushroom.sitdowntimes++;
			SoundYinxiao.InstanceYinxiao.DandaguAudio();
		}
	}

	public void Checkwolf()
	{
		// thereisAfraid is only true when afraidMushroom was found this frame.
		if (thereisAfraid && afraidMushroom.ninemutiplynine)
		{
			anim.SetBool("idle", false);
			anim.SetBool("attack", true);
			houtimes--;
		}
	}

	public void Shoottoidletodown()
	{
		anim.SetBool("idle", true);
		anim.SetBool("attack", false);
		if (houtimes <= 0)
		{
			anim.SetBool("down", true);
		}
	}

	public void Downtosleep()
	{
		anim.SetBool("down", false);
		anim.SetBool("sleep", true);
		// Invoked by name, so renaming Sleeptoup stops the wake-up.
		Invoke("Sleeptoup", sleeptinme);
	}

	public void Sleeptoup()
	{
		anim.SetBool("sleep", false);
		anim.SetBool("up", true);
	}

	public void Uptoidle()
	{
		anim.SetBool("up", false);
		houtimes = 3;
	}
}
