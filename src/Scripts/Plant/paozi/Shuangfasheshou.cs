/*
 * Shooter plant in two steps. Shoottrybullet tests a box at checkpoint on the zombies layer, sets
 * thereisazombie and drives the attack animation flag. Shoottruebullet then fires two projectiles
 * of one kind from firepoint, the second one duration seconds after the first.
 */
using UnityEngine;
/// <summary>
/// 双发射手
/// </summary>
public class Shuangfasheshou : AllPlants
{
    public Transform firepoint;//后面的靶子
    public Transform checkpoint;//判断有无僵尸的靶子
    public LayerMask zombies;//僵尸层
    public GameObject commonbullet;
    public GameObject onebullet;//冰豆
    public GameObject twobullet;//中毒豆
    public float duration;
    public float twoposs;

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    public void Shoottrybullet()//确认该植物是否进攻
    {
        // The box uses halfsize from AllPlants as its size, with no rotation.
        if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies))
        {
            thereisazombie = true;
            anim.SetBool("attack",true);
        }
        else
        {
            thereisazombie = false;
            anim.SetBool("attack", false);
        }
    }

    public void Shoottruebullet()
    {
        // isone and istwo are separate ifs, so with both set four shots are queued.
        if (isone)
        {
            Shootone();
            // Invoke calls by method name, so renaming Shootone, Shoottwo or Shootcom breaks the
            // delayed second shot.
            Invoke("Shootone", duration);
        }
        if (istwo)
        {
            // There is one roll per volley, so both shots always match. With twoposs 0.25, about
            // one volley in four is twobullet.
            if(Random.Range(0f,1f)< twoposs)
            {
                Shoottwo();
                Invoke("Shoottwo", duration);
            }
            else
            {
                Shootcom();
                Invoke("Shootcom", duration);
            }
        }
        if (!istwo && !isone)
        {
            Shootcom();
            Invoke("Shootcom", duration);
        }
    }
    public void Shootcom()
    {
        Instantiate(commonbullet, firepoint.position, Quaternion.identity);
    }
    public void Shootone()
    {
        Instantiate(onebullet, firepoint.position, Quaternion.identity);
    }
    public void Shoottwo()
    {
        Instantiate(twobullet, firepoint.position, Quaternion.identity);
    }
}
