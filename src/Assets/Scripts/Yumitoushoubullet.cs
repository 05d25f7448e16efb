using UnityEngine;

public class Yumitoushoubullet : trueBullet
{
    public bool istwo;
    // Start is called before the first frame update
    protected override void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
