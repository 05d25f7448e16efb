using UnityEngine;
using UnityEngine.UI;
public class JGTE3WuShiDao : AllJiagangteer
{
    protected override void Start()
    {
        base.Start();
        // Runs after base.Start, so this narrows the plant check box height from 1.1 to 0.8.
        checkradious = 0.8f;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
}
