using UnityEngine;

public class DXGZM_1437bullet : DanxiaoguzhimengBullet
{
    float angle;
    float rotationSpeed = 360f;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
    }
    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        angle = rotationSpeed * Time.deltaTime;
        // Spins in place at 360 degrees per second after the base Update runs.
        transform.RotateAround(transform.position, Vector3.forward, angle);

    }
}
