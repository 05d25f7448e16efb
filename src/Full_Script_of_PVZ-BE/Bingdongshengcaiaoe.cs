using UnityEngine;

public class Bingdongshengcaiaoe : trueBullet
{
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // The hit lasts only a tenth of a second before disappear removes it.
        Invoke("disappear", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
