using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Uses AllJiagangteer behaviour unchanged.
/// </summary>
public class JGTE6PingDiGuo : AllJiagangteer
{
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
}
