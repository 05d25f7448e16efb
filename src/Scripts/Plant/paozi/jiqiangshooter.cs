/*
 * Machine-gun shooter that takes its peas from a WandouPool shared by name. shoottrybullet tests a
 * box of size (20, 0.6) at checkpoint for zombies. Update then rolls once per attack, while
 * useonce is false, and picks the super animation when cansuper holds and the roll is under
 * superpossibility; otherwise it picks the normal one. A normal attack fires four peas 0.04 s
 * apart. A super runs a self-invoking loop until i reaches supernumber, then endsuper starts a 3 s
 * cooldown.
 */
using UnityEngine;
/// <summary>
/// 机枪射手
/// </summary>
public class jiqiangshooter : AllPlants
{
    public Transform firepoint;//豌豆发射位置
    public Transform checkpoint;//判断有无僵尸的靶子
    public float supernumber;//超级攻击时累加的上限
    public bool issupering = false;
    public float superpossibility = 0.5f;//超级子弹的发射概率（默认是50%）
    public bool cansuper = true;//冷却结束后恢复判定
    public float i;//超级攻击的累加值
    public bool useonce = false;//一次攻击只判定一次的开关
    public bool startsuperonce = false;//关上超级攻击（超级攻击是在动画帧事件里面被触发，所以当动画打完的时候还没有结束，这里的一个外部开关会负责此项任务）
    public float thistimerandom = 1;//默认是1（为了方便选择）
    public LayerMask zombies;//僵尸层
    public bool isjinhua;
    public GameObject pool;
    public GameObject poolprefab;
    public WandouPool poolscp;
    
    protected override void Start()
    {
        base.Start();
        length = 20;
        wide = 0.6f;
        halfsize = new Vector2(length, wide);
        // With isjinhua every roll in the first 2.5 s picks the super, provided cansuper is true.
        // After that, Closesuperpos drops the chance to 0.03.
        if(isjinhua)//判断是否有进化判定
        {
            superpossibility = 1;//黄卡的超级攻击概率100%
            Invoke("Closesuperpos", 2.5f);
        }
        // The first shooter creates the pool, and later ones find it by its clone name, so they
        // all share one pool.
        pool = GameObject.Find("Wandoupool(Clone)");
        if (pool == null)
        {
            pool = Instantiate(poolprefab, new Vector3(40, 40, 0), Quaternion.identity);//在远处生成一个看不到的子弹池
        }
        poolscp = pool.GetComponent<WandouPool>();//获取生成子弹的池子
    }

    protected override void Update()
    {
        base.Update();
        // Once useonce is set, neither branch runs again and the animator flags stay as they are
        // until useoncedengyufalse or the end of a super clears it.
        if (thereisazombie && useonce == false)
        {
            useonce = true;
            //一帧锁一次
            anim.SetBool("idle", false);
            thistimerandom = Random.Range(0f,1f);//随机这次是否可以超级
            // With superpossibility 0.5 and cansuper true, a roll of 0.3 picks super and a roll of
            // 0.7 picks the normal attack.
            if(cansuper == true && thistimerandom < superpossibility)
            {
                anim.SetBool("super", true);
                anim.SetBool("create", false);//锁住常规攻击
            }
            else
            {
                anim.SetBool("create", true);
                anim.SetBool("super", false);//锁住超级攻击
            }
        }
        else if(useonce == false)
        {
            anim.SetBool("idle", true);
            //判定无攻击对象则关闭攻击判定
            anim.SetBool("create", false);
            anim.SetBool("super", false);
        }
    }

    public void useoncedengyufalse()
    {
        useonce = false;
    }

    public void shoottrybullet()//确认该植物是否进攻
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

    public void shootonetruebullet()//常规发射
    {
        poolscp.Createwandou(firepoint.position,false);
    }
    public void shootonerandbullet()//超级发射
    {
        poolscp.Createwandou(firepoint.position , true);
    }

    public void shootonetruebulletandiplusonea()//常规直接子弹发射
    {
        // Each call fires one pea and re-invokes itself until i reaches supernumber, so
        // supernumber 30 gives 30 peas. Without istwo it fires super peas every 0.01 s; with istwo
        // it fires normal peas every 0.02 s. Being flattened (isbeingyabian) ends the loop early.
        if (i < supernumber && isbeingyabian == false)
        {
            if(istwo==false)
            {
                shootonerandbullet();
                i++;
                Invoke("shootonetruebulletandiplusonea", 0.01f);
                //间隔为0.01s的发射
            }
            else
            {
                shootonetruebullet();
                i++;
                Invoke("shootonetruebulletandiplusonea", 0.02f);
                //间隔为0.02s的发射
            }
        }
        else
        {
            endsuper();
            useonce = false;
            // With i at 1000, any further call before enablesuper lands in this else branch
            // instead of firing.
            i = 1000;
        }
    }

    public void shoottruebullet()
    {
        // Peas leave at 0, 0.04, 0.08 and 0.12 s.
        shootonetruebullet();
        Invoke("shootonetruebullet", 0.04f);
        Invoke("shootonetruebullet", 0.08f);
        Invoke("shootonetruebullet", 0.12f);
    }

    public void endsuper()
    {
        anim.SetBool("super", false);
        issupering = false;
        cansuper = false;
        anim.SetBool("idle", true);
        // When enablesuper runs, it restores cansuper, zeroes i and clears startsuperonce.
        Invoke("enablesuper", 3);//3秒的冷却
    }
    public void startsuper()
    {
        // Repeated calls do nothing until enablesuper clears startsuperonce, so a running loop is
        // never restarted.
        if(startsuperonce == false)
        {
            // i is zeroed before the first shot so that the loop counts exactly supernumber peas.
            i = 0;
            startsuperonce = true;
            shootonetruebulletandiplusonea();
            issupering = true;
            cansuper = false;
        }
    }

    public void enablesuper()//超级攻击的冷却结束
    {
        cansuper = true;
        i = 0;
        startsuperonce = false;
    }

    public void Closesuperpos()
    {
        superpossibility = 0.03f;
    }
}
