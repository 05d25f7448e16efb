using UnityEngine;
using UnityEngine.UI;
// 撑杆跳僵尸: 拿着杆子跑, 碰到第一棵植物就跳过去, 之后没了杆子慢慢走; 跳的时候撞到高的植物（hithigh）就跳不过去
public class ChengGanTiao : AllZombies
{
    public bool hithigh; //撑杆撞到了高植物（CGTjudge 设置）
    public bool hasjumped; //杆子已经用掉了
    public float jumpdistance = 1.29f; //跳过一格
    public float walkspeed; //丢了杆子后的速度
    protected override void Update()
    {
        base.Update();
        if (thereisplants && !hasjumped && HPzom > 0)
        {
            hasjumped = true;
            anim.SetBool("jump", true);
            if (!hithigh)
            {
                transform.position = new Vector3(transform.position.x - jumpdistance, transform.position.y, transform.position.z);
            }
            origionspeed = walkspeed;
            slowspeed = walkspeed / 2;
        }
    }
}
