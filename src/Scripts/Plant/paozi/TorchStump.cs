using UnityEngine;

/// <summary>
/// Uses colliders that are switched by stage. Placed left of x 30 with istwo, it starts lit: coll
/// is swapped for coll1 and coll4, and the tag becomes TorchStumptwo. With isone it waits isonetime
/// seconds, then has a chance to light fully.
/// </summary>
public class TorchStump : AllPlants
{
    public BoxCollider2D coll;//基础碰撞体
    public BoxCollider2D coll1;//除斜角火球幼苗非树上的火炬树桩或基础火炬树桩（区分vs冰花的状态）
    public BoxCollider2D coll2;//上方火焰
    public BoxCollider2D coll3;//斜角火焰
    public BoxCollider2D coll4;//点燃状态的触发器碰撞体（一开始默认不启用）
    public float istowposs = 0.5f;//是否触发二阶段状态的概率
    public float isonetime = 60;
    public float Randnum;
    protected override void Start()
    {
        base.Start();
        // This runs after base.Start, so 175 replaces whatever the base set.
        suncost = 175;//降低阳光阶段的消耗即可
        if(transform.position.x < 30 && istwo)
        {
            gameObject.tag = "TorchStumptwo";
            coll.enabled = false;
            coll1.enabled = true;
            // This path leaves coll2 and coll3 as they were; only isoneskill enables them.
            coll4.enabled = true;
        }
        if(transform.position.x < 30 && isone)
        {
            Invoke("isoneskill",isonetime);//调用一分钟后的默认事件
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    public void isoneskill()
    {
        // There is a single roll with no retry: with istowposs 0.5, about half of these plants
        // light, and the rest never do.
        Randnum = Random.Range(0f, 1f);
        if(Randnum < istowposs)
        {
            coll.enabled = false;
            coll1.enabled = true;
            coll2.enabled = true;
            coll3.enabled = true;
            coll4.enabled = true;
            gameObject.tag = "TorchStumptwo";
            anim.SetBool("isfired", true);
        }
    }
}
