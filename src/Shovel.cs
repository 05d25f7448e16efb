/*
 * A plant subclass used as the shovel. It replaces HP and maxHP with 20000 after base setup, and
 * keeps its collider off while placed below x = 35. Otherwise it enables the collider on the
 * plants layer, and createdamage spawns Shoveldamage at its position with the shovel sound.
 */
using UnityEngine;

public class Shovel : AllPlants
{
    public GameObject Shoveldamage;
    private BoxCollider2D coll;

    protected override void Start()
    {
        base.Start();
        this.HP = 20000;
        this.maxHP = 20000;
        coll = GetComponent<BoxCollider2D>();
        //被选中的时候设置
        if (this.transform.position.x < 35)
        {
            coll.enabled = false;
        }
        else
        {
            coll.enabled = true;
            this.gameObject.layer = LayerMask.NameToLayer("plants");
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    public void createdamage()
    {
        Instantiate(Shoveldamage, transform.position, Quaternion.identity);
        SoundYinxiao.InstanceYinxiao.ShovelAudio();
    }
}
