/*
 * Boluomi, when its Start runs at an x below 25, at once swaps itself for one of two prefabs
 * chosen by the inherited isone flag. At any other x it acts as a plain AllPlants.
 */
using UnityEngine;

public class Boluomi : AllPlants
{
    public GameObject onebullet;
    public GameObject twobullet;

    protected override void Start()
    {
        base.Start();
        if(transform.position.x < 25.0f)
        {
            if(isone)
            {
                Instantiate(onebullet,transform.position,Quaternion.identity);
            }
            else
            {
                Instantiate(twobullet, transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }
    }

    protected override void Update()
    {
        base.Update();
    }
}
