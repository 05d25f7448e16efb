/*
 * Runs an attack that waits for a cooldown. shoottrybullet sets sbisbitting when a zombie lies in
 * a box of size (length, wide) at checkpoint, and Update starts the "attack" animation only while
 * canpush is also true. Each Sitdowmonce call adds one to downtime and scans again. Once downtime
 * reaches resttime, canpush turns on and the count restarts, while Returntoidle turns attack off
 * and clears canpush so the next cooldown begins.
 */
using UnityEngine;

public class Baiguaxiangpushou : AllPlants
{
    public SpriteRenderer truespr;

    public bool canpush;
    public float resttime;

    public float downtime;

    public Transform firepoint;

    public GameObject onebullet;
    public GameObject twobullet;

    private BoxCollider2D coll;

    public LayerMask zombies;
    public Transform checkpoint;
    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();

        halfsize = new Vector2(length, wide);
        truespr.sortingOrder = spriteRenderer.sortingOrder;
    }

    protected override void Update()
    {
        base.Update();
        if(sbisbitting && canpush)
        {
            anim.SetBool("attack", true);
        }

        // Example: with resttime 3, the third Sitdowmonce call turns the attack back on and
        // downtime goes back to 0.
        if(downtime >= resttime)
        {
            canpush = true;
            downtime = 0;
        }
    }

    public void Returntoidle()
    {
        anim.SetBool("attack", false);
        sbisbitting = false;
        canpush = false;
    }


    public void Createdamage()
    {
        if(!istwo)
        {
            Instantiate(onebullet, firepoint.position, Quaternion.identity);
        }
        else
        {
            Instantiate(twobullet, firepoint.position, Quaternion.identity);
        }
        
    }

    public void Sitdowmonce()
    {
        downtime++;
        shoottrybullet();
    }
    public void shoottrybullet()
    {
        if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies))
        {
            sbisbitting = true;
        }
        else
        {
            sbisbitting = false;
        }
    }




}
