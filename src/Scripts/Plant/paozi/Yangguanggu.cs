/*
 * Sun-producing mushroom driven by a counter. randocreatsun adds one to i per call up to rand and
 * then switches to the create animation when gamestart is set. stopcreate picks a new rand and
 * zeroes i. Growup runs growuptime seconds after Start, swaps smallcoll for bigcoll and lowers
 * both wait bounds by 4; with isone it repeats every growuptime seconds. With istwo and a position
 * left of x 30 and above y -15, it makes one sun at once and grows 40 s later than usual.
 */
using UnityEngine;

/// <summary>
/// 阳光菇
/// </summary>
public class Yangguanggu : AllPlants
{
    public float i = 15;//生产计时的累加值
    public GameObject sunprefab;//菇类植物掉落的阳光对象
    public float x;
    public float y;
    public float z;
    public float rand;
    public float mintime;
    public float maxtime;
    public float growuptime;//变大时间
    public BoxCollider2D smallcoll;//碰撞体
    public BoxCollider2D bigcoll;
    public SpriteRenderer yangguanggu;//阳光菇渲染
    public 全局代码 wholescp;//是否开始游戏
    public AudioSource growupaudio;

    protected override void Start()
    {
        
        base.Start();
        //查找全局代码,游戏真正开始后才生产阳光
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        // orderinlayer comes from AllPlants. Negating it, for example 5 to -5, draws this sprite
        // beneath sprites with positive order.
        yangguanggu.sortingOrder = -1 * (int)orderinlayer;//取负的层级（避免树木叶子遮盖住后大阳光菇）
        rand = Random.Range(mintime, maxtime);//随机等待时间
        GetCurrentPosition(out x, out y, out z);//专门写函数获得阳光生成位置防止其他植物移动了我的生成位置
        if (transform.position.x < 30 && transform.position.y > -15)
        {
            if (istwo)//高等阳光菇，创建出来就生成1个单位阳光
            {
                CreateSunshine();
                // This is added before the Invoke below, so an istwo mushroom with growuptime 20
                // grows after 60 s.
                growuptime += 40;
            }
        }
        
        Invoke("Growup",growuptime);
    }

    protected override void Update()
    {
        
        base.Update();
        if(isbeingyabian)
        {
            // This runs every frame, so while isbeingyabian holds it also overrides Growup
            // enabling bigcoll.
            bigcoll.enabled = false;//碰撞体失效
            smallcoll.enabled = false;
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
        // Uses the position cached in Start, with the sun spawned 0.1 below it.
        Instantiate(sunprefab, new Vector3(x, y - 0.1f, z), Quaternion.identity);
    }
    public void stopcreate()
    {
        anim.SetBool("create", false);
        anim.SetBool("idle", true);
        rand = Random.Range(mintime, maxtime);//随机等待时间
        i = 0;//重置计数，保证自己可以继续生产
    }
    public void randocreatsun()
    {
        // i counts calls, not seconds, and starts at 15, so the first wait is 15 calls shorter
        // than later ones.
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
    public void Growup()
    {
        anim.SetBool("growup",true);
        smallcoll.enabled = false;
        bigcoll.enabled = true;
        // Each growth lowers both bounds by 4. For example, mintime 30 becomes 26 and then 22, and
        // Sound plays only while mintime stays above 23.
        maxtime -= 4;
        mintime -= 4;
        if (isone)
        {
            Invoke("Growup", growuptime);
        }
    }
    public void Finishgrowup()
    {
        anim.SetBool("growup", false);
        anim.SetBool("idle",true);
    }
    public void Sound()
    {
        if(mintime > 23)
        {
            growupaudio.Play();
        }
    }
}
