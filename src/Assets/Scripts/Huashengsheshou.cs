/*
 * Runs a shooter whose box check at checkpoint drives "attack". Shootupbullet and Shootdownbullet
 * spawn the upper or lower projectile for the current level at firepoint. At half HP or below it
 * shows "broke" and spawns bigthrow once, and every contact with a "zombieeat" collider spawns
 * smallthrow. A level-two instance not flagged isspecial swaps itself for the two prefab.
 */
using UnityEngine;

public class Huashengsheshou: AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public Transform throwpoint;
    public LayerMask zombies;
    public GameObject onebullet;
    public GameObject twobullet;
    public GameObject onebulletup;
    public GameObject twobulletup;
    public GameObject smallthrow;
    public GameObject bigthrow;
    public GameObject two;
    public bool throwonce;

    public bool isspecial;
    protected override void Start()
    {
        base.Start();
        halfsize = new Vector2(length, wide);
    }


    protected override void Update()
    {
        base.Update();
        if (istwo && !isspecial)
        {
            Instantiate(two, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        // With maxHP 300, the broke state starts at HP 150. throwonce is cleared whenever HP is
        // back above half, so healing and then falling to half again spawns bigthrow a second
        // time.
        if (HP <= maxHP / 2)
        {
            anim.SetBool("broke", true);
            if(throwonce == false)
            {
                Instantiate(bigthrow, throwpoint.position, Quaternion.identity);
                throwonce = true;
                
            }
            
        }
        else
        {
            anim.SetBool("broke", false);
            throwonce = false;
        }

    }
    public void shoottrybullet()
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

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The base handling runs first. NameToLayer returns -1 for an unknown layer name, and no
        // object layer matches that.
        base.OnTriggerEnter2D(other);
        if(other.gameObject.layer == LayerMask.NameToLayer("zombieeat"))
        {
            Instantiate(smallthrow, throwpoint.position, Quaternion.identity);
        }
    }

    public void Shootupbullet()
    {
        if (isone)
        {
            Vector2 truebulletpos = firepoint.position;
            Instantiate(onebulletup, truebulletpos, Quaternion.identity);
        }
        else
        {
            Vector2 truebulletpos = firepoint.position;
            Instantiate(twobulletup, truebulletpos, Quaternion.identity);
        }
    }

    public void Shootdownbullet()
    {
        if (isone)
        {
            Vector2 truebulletpos = firepoint.position;
            Instantiate(onebullet, truebulletpos, Quaternion.identity);
        }
        else
        {
            Vector2 truebulletpos = firepoint.position;
            Instantiate(twobullet, truebulletpos, Quaternion.identity);
        }
    }
}
