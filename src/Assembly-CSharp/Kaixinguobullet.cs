using UnityEngine;

// 开心果的果壳: Setspeed 拿到到目标的距离, 用 flytime 秒飞过去, 打中僵尸就消失
public class Kaixinguobullet : trueBullet
{
    public float flytime = 0.5f; //飞到目标用的时间

    public void Setspeed(float distance)
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(distance / flytime, 0);
    }

    void Update()
    {
        if (hitzombie && !cangothroughzom)
        {
            disappear();
        }
    }
}
