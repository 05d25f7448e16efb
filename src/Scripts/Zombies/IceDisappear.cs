/*
 * Removes a spawned ice patch after disappeartime. One second after spawning it checks once
 * whether its box overlaps more than 10 colliders on the Blocks layer, and destroys the patch
 * early if so.
 */
using UnityEngine;

public class IceDisappear : MonoBehaviour
{
    public float disappeartime;
    //冰存在时间
    public bool canearlydisappear;
    public bool useonce;
    public int checkcount;
    public BoxCollider2D boxCollider;
    public LayerMask Blocks;
    // Start is called before the first frame update
    void Start()
    {
        boxCollider=GetComponent<BoxCollider2D>();
        Invoke("Disappear",disappeartime);
        Invoke("Earlydieappear",1f);
    }

    // Update is called once per frame
    void Update()
    {
        // useonce limits the crowding check to a single frame; a patch that passes it stays until
        // disappeartime.
        if(canearlydisappear&&!useonce)
        {
            useonce=true;
            checkcount=CountColliders();
            if(checkcount>10)
            {
                Disappear();
            }  
        }
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
    public void Earlydieappear()
    {
        canearlydisappear=true;
    }
    public int CountColliders()
{
    Collider2D[] colliders = Physics2D.OverlapBoxAll(boxCollider.bounds.center, boxCollider.bounds.size, 0f, Blocks);
    int count = 0;
    foreach (Collider2D collider in colliders)
    {
        // Besides the Blocks mask, this test counts only colliders on the layer named Blocks.
        if (collider.gameObject.layer == LayerMask.NameToLayer("Blocks"))
        {
            count++;
        }
    }
    return count;
}
}
//用来防止那种跟沉默之森一样的卡地（因为冰车的冰会创建永不销毁）
