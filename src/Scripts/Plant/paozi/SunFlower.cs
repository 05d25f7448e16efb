/*
 * Sun-producing plant driven by a counter. randocreatsun adds one to i per call until i reaches
 * rand, then switches the animator to create once 全局代码.gamestart is true. CreateSunshine spawns
 * sunprefab at the position cached in Start, and stopcreate picks a new rand and zeroes i to start
 * the next wait. i counts calls to randocreatsun, not seconds. With istwo the plant gets 800 HP
 * and turns into sunboomprefab when HP reaches 200 or specialdie is set.
 */
using UnityEngine;

/// <summary>
/// 向日葵
/// </summary>
public class SunFlower : AllPlants
{
    public GameObject sunprefab;//太阳花掉落的阳光对象
    public GameObject sunboomprefab;//被巨化攻击时的阳光对象
    public float x;
    public float y;
    public float z;
    public float rand;
    public float randone;
    public float doubleposibility;//两个撒一个的事件发生的概率
    public float mintime;
    public float maxtime;
    public float i = 10f;
    private 全局代码 wholescp;//是否开始游戏

    protected override void Start()
    {
        base.Start();
        //查找全局代码,游戏真正开始后才生产阳光
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        spriteRenderer = GetComponent<SpriteRenderer>();//获取自身的渲染
        if (istwo)//因为要到了随机产生数之后才判断是否是高阶向日葵，所以HP只可以到最后赋值
        {
            HP = 800;
        }
        rand = Random.Range(mintime, maxtime);//随机等待时间
        GetCurrentPosition(out x, out y, out z);//专门写函数获得阳光生成位置防止其他植物移动了我的生成位置
        // The position is cached before this 0.1 drop, so sun spawns at the cached y + 0.1, which
        // is 0.2 above the moved plant.
        if (transform.position.x < 30 && transform.position.y > -15)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
        }
    }

    protected override void Update()
    {
        base.Update();
        if (istwo)
        {
            // Both checks run in the same frame, so HP at or below 200 with specialdie also set
            // spawns two sunboomprefab objects before the plant is removed.
            if (HP <= 200)//变成超级的植物
            {
                Instantiate(sunboomprefab, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
            if(specialdie)
            {
                // The plant is raised 0.4 and z is forced to 0 before spawning, so the replacement
                // appears above the original spot.
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, 0);
                Instantiate(sunboomprefab, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }

    //获得位置的函数
    public void GetCurrentPosition(out float x, out float y, out float z)
    {
        Vector3 position = this.transform.position;

        x = position.x;
        y = position.y;
        z = position.z;
    }

    public void CreateSunshine()
    {
        Instantiate(sunprefab, new Vector3(x, y+0.1f, z), Quaternion.identity);
        // Once rand is 0, randocreatsun skips counting and goes straight to the gamestart check
        // until stopcreate sets a new rand.
        rand = 0;//重置产生时间
        if (isone)//对应数值
        {
            //判定是否生成第二个阳光
            randone = Random.Range(0f, 1f);//生成0-1之间的随机数
            // Each extra sun needs another roll under doubleposibility. With 0.5, a second sun
            // comes about half the time and a third about a quarter of the time.
            if (randone < doubleposibility)
            {
                //生成第二个阳光
                Instantiate(sunprefab, new Vector3(x, y + 0.1f, z), Quaternion.identity);
                //判定是否生成第三个阳光
                randone = Random.Range(0f, 1f);//生成0-1之间的随机数
                if (randone < doubleposibility)
                {
                    //生成第三个阳光
                    Instantiate(sunprefab, new Vector3(x, y + 0.1f, z), Quaternion.identity);
                }
            }
        }
    }
    public void stopcreate()
    {
        anim.SetBool("create", false);
        anim.SetBool("idle", true);
        rand = Random.Range(mintime, maxtime);//随机等待时间
        // i starts at 10 from its field value, so the first wait is 10 calls shorter than later
        // ones, which count up from 0.
        i = 0;
        randone = 0;//重置计数，保证自己可以继续生产
    }
    public void randocreatsun()
    {
        if (i < rand)
        {
            i++;
            return;
        }
        if (wholescp.gamestart)//判断是否开始游戏
        {
            anim.SetBool("create", true);
            anim.SetBool("idle", false);
        }
    }
}
