/*
 * Scans a box at checkpoint every frame and copies the result into thereisazombie and the "attack"
 * animator flag, and Shoottruebullet then spawns the bullet for the current level at checkpoint. A
 * level-two instance that is not flagged isspecial replaces itself with the special prefab.
 */
using UnityEngine;

public class Bingdongshengcai:AllPlants
{
    public bool isspecial;
    public GameObject onebullet;
    public GameObject twobullet;
    public GameObject special;

    public Transform checkpoint;
    public LayerMask zombies;

    private BoxCollider2D coll;

    private AudioSource freeze;
    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        freeze = GetComponent<AudioSource>();
    }

    protected override void Update()
    {
        base.Update();
        if(istwo && !isspecial)
        {
            // Destroy only takes effect at the end of the frame, so the scan below still runs once
            // more for this instance.
            Instantiate(special,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }

        Shoottrybullet();
    }

    public void Shoottrybullet()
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
            Instantiate(onebullet, checkpoint.position, Quaternion.identity);
        }
        else
        {
            Instantiate(twobullet, checkpoint.position, Quaternion.identity);
        }

        
    }

    public void CloseColl()//防止被卡在地里
    {
        freeze.Play();
        coll.enabled = false;
    }
}
