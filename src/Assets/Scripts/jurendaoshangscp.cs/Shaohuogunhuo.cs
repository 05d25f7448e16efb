/*
 * A trueBullet that turns itself off 0.1 s after every enable, so each activation is brief.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shaohuogunhuo:trueBullet
{
    protected override void Start()
    {
        base.Start();
    }
    private void OnEnable()
    {
        Invoke("notSetactive", 0.1f);
    }
    private void Update()
    {

    }
    public void notSetactive()
    {
        gameObject.SetActive(false);
    }
}
