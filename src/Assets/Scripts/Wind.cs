using UnityEngine;

public class Wind : trueBullet
{
    BoxCollider2D coll;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
        Invoke("disappear", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void hanbing1firstdisappeat()
    {
        coll.enabled = false;
    }
}
