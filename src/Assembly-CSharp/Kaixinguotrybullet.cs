/*
 * Acts as the eggplant probe but also writes a struck zombie's x into father.destination.
 */
using UnityEngine;

// 开心果的探测子弹: 和忍者茄子的一样, 碰到僵尸时把僵尸的位置交给开心果（destination）
public class Kaixinguotrybullet : Renzheqiezitry
{
    public Kaixinguo father;

    protected override void Hitzombie(Collider2D collision)
    {
        father.destination = collision.transform.position.x;
    }
}
