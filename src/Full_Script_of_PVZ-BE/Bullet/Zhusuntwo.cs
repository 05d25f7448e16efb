using UnityEngine;


public class Zhusuntwo : trueBullet
{
   public BoxCollider2D coll;

    // Start is called before the first frame update
    protected override void Start()
    {
        // Start does not call base.Start and only fetches the collider for Enablecoll.
        coll = GetComponent<BoxCollider2D>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Enablecoll()
    {
        coll.enabled = true;
    }
}
