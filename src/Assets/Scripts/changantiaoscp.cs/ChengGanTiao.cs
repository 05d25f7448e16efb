using UnityEngine;
using UnityEngine.UI;
// 撑杆跳僵尸: 拿着杆子跑, 碰到第一棵植物就跳过去, 之后没了杆子慢慢走; 跳的时候撞到高的植物（hithigh）就跳不过去
public class ChengGanTiao : AllZombies
{
    public bool hithigh; //撑杆撞到了高植物（CGTjudge 设置）
    public bool hasjumped; //杆子已经用掉了
    public float jumpdistance; //跳的距离: 从吃东西的点跳过碰到的植物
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
                // For example, with eatpoint x 5, the plant's left edge at 4.6 and radious 0.3,
                // the jump is 0.71, so the eat circle now ends at 4.59, clear of the plant.
                jumpdistance = eatpoint.position.x - Physics2D.OverlapCircle(eatpoint.position, radious, Plantslayer).bounds.min.x + radious + 0.01f; //落在碰到的植物后面, 咬不到它
                transform.position = new Vector3(transform.position.x - jumpdistance, transform.position.y, transform.position.z);
            }
            origionspeed = walkspeed;
            slowspeed = walkspeed / 2;
        }
    }
}
