/*
 * Drives a shooter. shoottrybullet sets thereisazombie from a box check, and Update maps it to the
 * "idle" and "create" flags. shoottruebullet takes projectiles from a shared WandouPool and
 * replaces some level-two shots with headprefab. At level one, Bianchengdage runs once after a
 * random delay and may turn the plant into the dage prefab.
 */
using UnityEngine;

public class wandousheshou:AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public LayerMask zombies;
    public GameObject headprefab;
    public GameObject dage;
    public GameObject levelup;
    public float twoposs;

    public float thistimerandom;//代表生成大哥豌豆/进化的概率

    public GameObject pool;
    public GameObject poolprefab;
    public WandouPool poolscp;


    protected override void Start()
    {
        base.Start();
        halfsize = new Vector2(length, wide);
        if (isone)
        {
            // The int overload excludes its upper bound, so the delay is a whole number from 10 to
            // 59 seconds. The same value later sets the upgrade chance.
            thistimerandom = Random.Range(10, 60);
            Invoke("Bianchengdage", thistimerandom);
        }

        // Instantiate names the copy after its prefab plus "(Clone)". If the prefab is named
        // Wandoupool, the first plant creates the pool off-screen and later plants find and reuse
        // it.
        pool = GameObject.Find("Wandoupool(Clone)");
        if(pool == null)
        {
            pool = Instantiate(poolprefab, new Vector3(40, 40, 0), Quaternion.identity);
        }

        poolscp = pool.GetComponent<WandouPool>();

    }


    protected override void Update()
    {
        base.Update();
       

        if (thereisazombie)
        {
            anim.SetBool("idle", false);
            anim.SetBool("create", true);
        }
        else
        {
            anim.SetBool("idle", true);
            anim.SetBool("create", false);
        }
    }

    public void shoottrybullet()
    {
        if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies))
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
        if (!istwo)
        {
            poolscp.Createwandou(firepoint.position,false);
        }

        if (istwo)
        {
            thistimerandom = Random.Range(0f, 1f);
            if(thistimerandom < twoposs)
            {
                Instantiate(headprefab, firepoint.position, Quaternion.identity);
            }
            else
            {
                poolscp.Createwandou(firepoint.position,false);
            }


            
        }
    }

    public void Bianchengdage()
    {
        // Range(0,80) returns 0 to 79, so the chance is thistimerandom/80. For example, a
        // 40-second delay upgrades half the time.
        if(Random.Range(0,80) < thistimerandom && isone)
        {
            Instantiate(dage,transform.position, Quaternion.identity);

            SoundYinxiao.InstanceYinxiao.WandousheshoushengjiAudio();
            

            Instantiate(levelup, this.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
