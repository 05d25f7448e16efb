/*
 * DiciPool's two pools, but created objects get the pool through their Gangdicidamage component.
 */
using UnityEngine;
using UnityEngine.Pool;

// 钢地刺的伤害对象池（Gangdicipool）: 和地刺的一样, 池里是 Gangdicidamage
public class GangdiciPool : DiciPool
{
    protected override void Setpool(GameObject obj, ObjectPool<GameObject> pool)
    {
        obj.GetComponent<Gangdicidamage>().pool = pool;
    }
}
