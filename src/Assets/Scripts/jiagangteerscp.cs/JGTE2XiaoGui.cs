/*
 * An AllJiagangteer variant whose Createxiaoguimen spawns six xiaoguiprefab copies.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE2XiaoGui:AllJiagangteer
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
    public void Createxiaoguimen()
    {
        // All six copies start on the same point with no rotation.
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
    }
}
