/*
 * Toggles its attack animation by whether any zombie-layer collider overlaps a box at checkpoint.
 * Shootspecialbullet spawns an image bullet at imagepoint, plus a common bullet and either a
 * onebullet or a twobullet at the plant, then plays a sound.
 */
using UnityEngine;

public class Lengdonggu : AllPlants
{
	public Transform firepoint;

	public Transform checkpoint;

	public Transform imagepoint;

	public LayerMask zombies;

	public GameObject commonbullet;

	public GameObject onebullet;

	public GameObject twobullet;

	public GameObject imagebullet;

	protected override void Start()
	{
		base.Start();
		// Built from length and wide, then passed to OverlapBox as the box size.
		halfsize = new Vector2(length, wide);
	}

	protected override void Update()
	{
		base.Update();
	}

	public void Shoottrybullet()
	{
		if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0f, zombies))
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

	public void Shootspecialbullet()
	{
		Instantiate(imagebullet, imagepoint.position, Quaternion.identity);
		Instantiate(commonbullet, transform.position, Quaternion.identity);
		if (isone)
		{
			Instantiate(onebullet, transform.position, Quaternion.identity);
		}
		else
		{
			Instantiate(twobullet, transform.position, Quaternion.identity);
		}
		SoundYinxiao.InstanceYinxiao.DapenguAudio();
	}
}
