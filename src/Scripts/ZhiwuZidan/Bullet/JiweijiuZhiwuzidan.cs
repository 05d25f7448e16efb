using UnityEngine;

public class JiweijiuZhiwuzidan : trueBullet
{
    BoxCollider2D coll;
    // Start is called before the first frame update
    protected override void Start()
    {
        coll=GetComponent<BoxCollider2D>();
        // The collider alternates every 0.25s, starting off, so trigger enters repeat while a
        // zombie overlaps.
        Invoke("Discoll",0.25f);
    }

    // Update is called once per frame
    void Update()
    {

    }
   
    public void Encoll()
    {
        coll.enabled= true;
        Invoke("Discoll",0.25f);
    }
    public void Discoll()
    {
        coll.enabled = false;
        Invoke("Encoll",0.25f);
    }
}
