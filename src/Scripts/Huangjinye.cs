/*
 * A plant that, when its Start runs at an x below 25, turns off its own box collider after one
 * second. On the first frame istwo is true it replaces itself with the twohuangjinye prefab,
 * unless isspecial is set. Createzhuan drops one of two tile prefabs at its position, picked by
 * isone.
 */
using UnityEngine;

public class Huangjinye : AllPlants
{
    public GameObject dizhuan1,dizhuan2,twohuangjinye;
    private BoxCollider2D coll;
    public SpriteRenderer spr;
    public bool isspecial;

    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        spr.sortingOrder = -(int)orderinlayer;
        if(transform.position.x < 25.0f)
        {
            Invoke("disablecoll", 1.0f);
        }
    }

    protected override void Update()
    {
        base.Update();
        if((istwo) && !isspecial)
        {
            Instantiate(twohuangjinye, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    public void Createzhuan()
    {
        if(isone)
        {
            Instantiate(dizhuan1, transform.position, Quaternion.identity);
        }
        else
        {

            Instantiate(dizhuan2, transform.position, Quaternion.identity);
        }
    }

    public void disablecoll()
    {
        coll.enabled = false;
    }
}
