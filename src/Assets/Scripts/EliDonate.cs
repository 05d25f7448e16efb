/*
 * Shoots bullet at firepoint while a zombie is in the box at checkpoint. Once sbisbitting is set
 * or HP drops below 200, it spawns a level-specific chufa object and destroys itself.
 */
using UnityEngine;

public class Eli : AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public GameObject bullet;
    public GameObject chufa;
    public GameObject onechufa;
    public GameObject twochufa;
    public LayerMask zombies;

    protected override void Start()
    {
        base.Start();
        halfsize = new Vector2(length, wide);
    }

    protected override void Update()
    {
        base.Update();

        if (sbisbitting)
        {
            if (isone)
            {
                Instantiate(onechufa, transform.position, Quaternion.identity);
            }
            else
            {
                Instantiate(twochufa, transform.position, Quaternion.identity);
            }


            Destroy(gameObject);
        }

        // This check comes after the sbisbitting branch, so a drop below 200 HP spawns the chufa
        // object on the following frame. Any level other than one uses twochufa.
        if (HP < 200)
        {
            sbisbitting = true;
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


    public void Shoottruebullet()
    {


        Instantiate(bullet, firepoint.position, Quaternion.identity);
    }
}
