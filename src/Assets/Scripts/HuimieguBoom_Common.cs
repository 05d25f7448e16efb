using UnityEngine;

public class HuimieguBoom_Common : trueBullet
{
    protected override void Start()
    {
        base.Start();
        // Replaces any damage set by base Start. The object lasts only 0.1 s.
        damage = 1800f;
        Invoke("disappear", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
