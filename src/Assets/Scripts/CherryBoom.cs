/*
 * Spawns one explosion prefab at the plant's position: boom1 with isone, otherwise boom2 with
 * istwo, otherwise boom. isone wins if both flags are set.
 */
using UnityEngine;

public class CherryBoom : AllPlants
{
    public GameObject boom;
    public GameObject boom1;
    public GameObject boom2;
    private BoxCollider2D coll;

    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
    }

    protected override void Update()
    {
        base.Update();
    }

    public void CreateBoomcoll()
    {
        if (isone)
        {
            Instantiate(boom1, transform.position, Quaternion.identity);
        }
        else if (istwo)
        {

            Instantiate(boom2, transform.position, Quaternion.identity);
        }
        else
        {
            Instantiate(boom, transform.position, Quaternion.identity);
        }
    }
}
