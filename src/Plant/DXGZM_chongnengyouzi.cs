using UnityEngine;

/// <summary>
/// Only forwards Start, Update and OnEnable to DanxiaoguzhimengBullet, adding no behaviour.
/// </summary>
public class DXGZM_chongnengyouzi : DanxiaoguzhimengBullet
{
    
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
    }
}
