/*
 * Fires probe bullets (tryBullet) and uses the first probe that reports hitzombie to fix
 * attackpoint, the target passed to every real projectile. shoottrybullet adds each probe to
 * tryBullets, and Update reads its hitzombie flag, sets the idle/create animator flags and removes
 * probes that fly too far. attackpoint equals firepoint.position until a probe hits, and
 * returntozero puts it back so the next hit can set it again. shoottruebullet chooses the
 * projectile prefab from isone/istwo, using onepos or twoposs as the chance of the special one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 冰瓜
/// </summary>
public class binggua : AllPlants
{
    public Transform firepoint;
    public float Randomthistime = 1;//测试这次生产的是啥
    public float firerange = 20;//攻击射程
    public Transform trybulletfirepoint;
    public GameObject tryBulletPrefab;
    public GameObject trueBulletPrefab;
    public GameObject onebulletprefab;
    public GameObject twobulletprefab;
    public Vector3 attackpoint;
    public Vector3 startpoint;
    public Vector3 rotateangle;
    public float twoposs;
    public float onepos;
    /// <summary>
    /// Probes are added in shoottrybullet and removed in Update once out of range, and Update reads
    /// hitzombie from each one.
    /// </summary>
    private List<tryBullet> tryBullets = new List<tryBullet>();//存储所有试探型子弹的列表

    protected override void Start()
    {
        base.Start();
        // attackpoint equal to firepoint.position is the "no target yet" marker that Update
        // checks, and startpoint keeps the launch position handed to each projectile.
        attackpoint = firepoint.position;
        startpoint = firepoint.position;
        rotateangle = new Vector3(0, 0, -90);
    }

    protected override void Update()
    {
        base.Update();

        foreach (tryBullet bullet in tryBullets)
        {
            // Every probe overwrites checkhitzonbie and the animator flags below, so the last
            // probe visited this frame decides their final state.
            checkhitzonbie = bullet.hitzombie;

            if (bullet.hitzombie)
            {
                anim.SetBool("idle", false);
                anim.SetBool("create", true);
                // Only the first hit after a reset sets the target, and later hits leave
                // attackpoint alone until returntozero runs.
                if(attackpoint == firepoint.position)
                {
                    attackpoint = bullet.transform.position;
                }
            }
            if(!bullet.hitzombie)
            {
                anim.SetBool("idle", true);
                anim.SetBool("create", false);
            }
            if (!bullet.hitzombie && bullet.transform.position.x > 6.9f)
            {
                bullet.hitzombie = false;
            }
            // Removing from tryBullets while foreach walks it would invalidate the enumerator, so
            // each branch returns at once. At most one probe is removed per frame.
            if (bullet.transform.position.x > firepoint.position.x + firerange)
            {
                Destroy(bullet.gameObject);
                tryBullets.Remove(bullet); // 从列表中删除子弹
                bullet.hitzombie = false;
                return;
            }
            else if (bullet.transform.position.x > 20)
            {
                Destroy(bullet.gameObject);
                tryBullets.Remove(bullet);
                bullet.hitzombie = false;
                return;
            }
        }
    }

    public void shoottrybullet()
    {
        Vector2 trybulletpos = trybulletfirepoint.position;
        tryBullet bullet = Instantiate(tryBulletPrefab, trybulletpos, Quaternion.identity).GetComponent<tryBullet>();
        tryBullets.Add(bullet); // 将子弹添加到列表中
    }
    //生产真子弹的函数
    public void shoottruebullet()//决定生产蓝色的还是黄色的
    {
        // The three checks are separate ifs, so with both isone and istwo set, one bullet is made
        // in each of those branches.
        if(!istwo && !isone)//常规冰瓜
        {
            Createcommonbullet();
        }
        if(isone)//冰冻尸王
        {
            // Random.Range(0f,1f) gives a value from 0 to 1, so onepos is the chance of the
            // special bullet: with onepos 0.3, about 30% of shots use onebulletprefab.
            Randomthistime = Random.Range(0f,1f);
            if(Randomthistime < onepos)
            {
                Createonebullet();
            }
            else
            {
                Createcommonbullet();
            }
        }
        if(istwo)
        {
            Randomthistime = Random.Range(0f, 1f);
            if(Randomthistime < twoposs)
            {
                Createtwobullet();
            }
            else
            {
                Createcommonbullet();
            }
        }
    }
    public void returntozero()//瞬间消灭判定落地锁再传递动画回来
    {
        // Restoring the "no target" marker lets the next probe hit in Update set a fresh
        // attackpoint.
        attackpoint = firepoint.position;
    }
    public void Createcommonbullet()
    {
        // All three Create methods spawn at firepoint, turn the bullet 270 degrees on z and hand
        // attackpoint and startpoint to its 冰瓜 component. Each prefab needs that component, or
        // GetComponent returns null and the call throws.
        GameObject go = Instantiate(trueBulletPrefab, firepoint.position, Quaternion.identity); // 创建子弹
        go.transform.rotation = Quaternion.Euler(0, 0, 270);
        go.GetComponent<冰瓜>().SetDestination(attackpoint,startpoint); // 设置子弹的目标
    }
    public void Createonebullet()
    {
        GameObject go = Instantiate(onebulletprefab, firepoint.position, Quaternion.identity);
        go.transform.rotation = Quaternion.Euler(0, 0, 270);
        go.GetComponent<冰瓜>().SetDestination(attackpoint, startpoint);
    }
    public void Createtwobullet()
    {
        GameObject go = Instantiate(twobulletprefab, firepoint.position, Quaternion.identity);
        go.transform.rotation = Quaternion.Euler(0, 0, 270);
        go.GetComponent<冰瓜>().SetDestination(attackpoint, startpoint);
    }
}
