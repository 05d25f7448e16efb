/*
 * Defensive plant that feeds its HP to the animator every frame and tracks a damage stage,
 * statement 1 to 3, with thresholds at HP 2666 and 1333. Dropping into a lower stage spawns
 * mutiple at throwpoint, and 0.1 s later at throwpoin. Each zombieeat-layer trigger spawns single.
 * With isone, the plant is replaced by jitui, with a sound, when HP falls below 200 or specialdie
 * is set.
 */
using UnityEngine;

/// <summary>
/// 坚果墙
/// </summary>
public class jianguoqiang : AllPlants
{
    public int statement = 1;//看血量的阶段
    public GameObject single;
    public GameObject mutiple;
    public Transform throwpoint;//发射开口1
    public Transform throwpoin;//发射开口2
    public GameObject jitui;
    protected override void Start()
    {
        base.Start();
        // HP is 4000 for the plain plant and 8000 with istwo. With isone but not istwo, HP is not
        // set here, so isone adds 200 to whatever base.Start left.
        if (!istwo && !isone)
        {
            HP = 4000;
        }
        if (istwo)
        {
            HP = 8000;
            maxHP = 8000;//最大血量，但是只能用于创建时的动画对象判定
        }
        if (isone)
        {
            HP += 200;
            maxHP += 200;
        }
    }
    protected override void Update()
    {
        
        base.Update();
        anim.SetFloat("HP", HP);
        // The thresholds do not scale with maxHP. An 8000 HP plant fires its first burst only
        // after losing more than 5334.
        if (statement == 1 && HP < 2666)//传递受损阶段状态
        {
            GameObject go1 = Instantiate(mutiple, throwpoint.position, Quaternion.identity);
            Invoke("throwthing", 0.1f);
            statement = 2;
        }
        if (statement == 2 && HP < 1333)
        {
            GameObject go2 = Instantiate(mutiple, throwpoint.position, Quaternion.identity);
            Invoke("throwthing", 0.1f);
            statement = 3;
        }
        if (statement == 2 && HP >= 2666)
        {
            statement = 1;
        }
        if (statement == 3 && HP >= 1333)
        {
            statement = 2;
        }
        if (isone)
        {
            // The comparison is strict, so HP of exactly 200 does not trigger but 199 does.
            if (HP < 200 && !specialdie)
            {
                
                Instantiate(jitui, transform.position, Quaternion.identity);
                SoundYinxiao.InstanceYinxiao.JianguoqiangboomAudio();
                Destroy(gameObject);
            }
            if(specialdie)
            {
                // The plant is raised 0.4 and z is forced to 0, so jitui appears above the
                // original spot.
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, 0);
                Instantiate(jitui, transform.position, Quaternion.identity);
                SoundYinxiao.InstanceYinxiao.JianguoqiangboomAudio();
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        // NameToLayer returns -1 for an unknown layer name, and then no collider matches and
        // nothing spawns.
        if (other.gameObject.layer == LayerMask.NameToLayer("zombieeat"))//判定是否是啃噬层
        {
            GameObject go = Instantiate(single, throwpoint.position, Quaternion.identity);
        }
    }
    private void throwthing()
    {
        GameObject bo = Instantiate(mutiple, throwpoin.position, Quaternion.identity);
    }
}
