/*
 * An AllJiagangteer variant whose CreateDieYabian activates yabianarea exactly as the base
 * Createyabian does.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE0RedEye:AllJiagangteer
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
    public void CreateDieYabian()
    {
        yabianarea.SetActive(true);
    }
}
