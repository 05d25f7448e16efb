/*
 * Sets up a plant's animator, box collider and material when it spawns. After each inherited
 * update it destroys the object once its HP is zero or below, and Enablecoll switches the box
 * collider on.
 */
using UnityEngine;

public class Boluomizi : AllPlants
{
    BoxCollider2D coll;
    // Start is called before the first frame update
    protected override void Start()
    {

        anim = GetComponent<Animator>();
        coll = GetComponent<BoxCollider2D>();
        // Start does not call the inherited setup. Without hasimage the material comes from
        // spriteRenderer. With hasimage it comes from imagespr, which also takes spriteRenderer's
        // sorting order so both draw at the same depth. With hasimage but no imagespr, neither
        // branch sets the material.
        if (!hasimage)
        {
            material = spriteRenderer.GetComponent<SpriteRenderer>().material;
        }
        if (hasimage&&imagespr!=null)
        {
            material = imagespr.GetComponent<SpriteRenderer>().material;
            if (spriteRenderer != null)
            {
                imagespr.sortingOrder = spriteRenderer.sortingOrder;
            }
        }
    }

    
    protected override void Update()
    {
        base.Update();
            if (HP <= 0)
        {
            Destroy(gameObject);
        }
    }
    public void Enablecoll()
    {
        coll.enabled = true;
    }
}
