/*
 * Shoots the attack prefab from firepoint while a zombie is inside an OverlapBox at checkpoint.
 * Update reruns that box check every frame through shoottrybullet, and starts an attack only when
 * none is already running. With istwo, Start swaps in attonebullet, onefirepoint and
 * onecheckpoint, and sets length to 11, before building halfsize.
 */
using UnityEngine;

public class Dapengu : AllPlants
{
	[SerializeField] public Transform firepoint;
	[SerializeField] public Transform checkpoint;

    [SerializeField] public Transform onecheckpoint;

	[SerializeField] public Transform onefirepoint;

	[SerializeField] public LayerMask zombies;

	[SerializeField] public GameObject attack;
	[SerializeField] public GameObject attonebullet;

	[SerializeField] public GameObject Push;

	public float twoposs;
	public float thistimerandom;
	public bool isattacking;

	protected override void Start()
	{
		base.Start();

		if (istwo)
		{
			attack = attonebullet;
            firepoint = onefirepoint;
            checkpoint = onecheckpoint;
            length = 11;
		}
        halfsize = new Vector2(length, wide);
	}

	protected override void Update()
	{
		base.Update();

        // isattacking blocks a second start until attacktoidle clears it.
        if(thereisazombie && !isattacking)
        {
            anim.SetBool("idle", false);
            isattacking = true;
        }
        
 
        shoottrybullet();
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
        Instantiate(attack,firepoint.position, Quaternion.identity);
        SoundYinxiao.InstanceYinxiao.DapenguAudio();
    }

    public void attacktoidle()
    {
        anim.SetBool("idle", true);
        isattacking = false;
    }


    #endregion

    public void ShootPushBullet()
    {
        if (isone) 
        {
            // With isone, each call rolls once and spawns Push when the roll is below twoposs; a
            // twoposs of 0.3 gives roughly a 30% chance.
            thistimerandom = Random.Range(0f, 1f);
            if (thistimerandom < twoposs)
            {
                Instantiate(Push, transform.position, Quaternion.identity);
            }
        }
    }

}
