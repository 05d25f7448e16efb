/*
 * Shoots from firepoint while shoottrybullet finds a zombie in a box at checkpoint; Update only
 * maps thereisazombie onto the idle and create animator flags. shoottruebullet picks the prefab.
 * With neither flag it uses trueBulletPrefab. With istwo or isone, a roll against twoposs or
 * oneposs can swap in twoprefab or oneprefab.
 */
using UnityEngine;

public class Hanbingsheshou : AllPlants
{
	[SerializeField] public Transform firepoint;
	[SerializeField] public Transform checkpoint;
	[SerializeField] public LayerMask zombies;

	[SerializeField] public GameObject trueBulletPrefab;
    public GameObject oneprefab;
    public GameObject twoprefab;

    public float oneposs = 0f;
    public float twoposs = 0f;

    public float thistimerandom;

    protected override void Start()
	{
		base.Start();
		halfsize = new Vector2(length, wide);
	}

	protected override void Update()
	{
		base.Update();

		// Returning early keeps the idle settings below from overwriting the attack flags in the
		// same frame.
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
        if (!istwo && !isone)
        {
			Vector2 firePointv = firepoint.position;
			GameObject bulletObj = Instantiate(trueBulletPrefab, firePointv, Quaternion.identity);
		}
        else if (istwo)
        {
             // istwo is tested before isone, so when both are set only twoposs is used.
             // Random.Range never returns below 0, so with the default of 0 the special prefab is
             // never chosen.
             thistimerandom = Random.Range(0f, 1f);
		    if (thistimerandom < twoposs)
		    {
					Vector2 firePointv = firepoint.position;
					GameObject bulletObj = Instantiate(twoprefab, firePointv, Quaternion.identity);
				}
		    else
		    {
					Vector2 firePointv = firepoint.position;
					GameObject bulletObj = Instantiate(trueBulletPrefab, firePointv, Quaternion.identity);
				}
		}
		else if (isone)
		{
            thistimerandom = Random.Range(0f, 1f);
            if (thistimerandom < oneposs)
            {
				 Vector2 firePointv = firepoint.position;
				 GameObject bulletObj = Instantiate(oneprefab, firePointv, Quaternion.identity);
				
            }
            else
            {
				 Vector2 firePointv = firepoint.position;
				 GameObject bulletObj = Instantiate(trueBulletPrefab, firePointv, Quaternion.identity);
				
			}
		}
	}

	#endregion

}
