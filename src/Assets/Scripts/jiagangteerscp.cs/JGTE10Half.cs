/*
 * While isintheairgoon is true, Going sets the velocity to 2 units/s leftward every frame, and
 * Landed ends that and re-enables coll. Once judgewind reports a Wind hit, the zombie is marked
 * airborne, loses extendcoll and stops drifting.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE10Half : AllJiagangteer
{
    public JudgeIntheair judgewind;
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        if (judgewind.beblowed)
        {
            isbeingintheair = true;
            if (extendcoll.enabled)
            {
                extendcoll.enabled = false;
            }
            isintheairgoon = false;
        }
        Going();
    }
    public bool isintheairgoon=true;
    public void Landed()
    {
        anim.SetBool("landed", true);
        isintheairgoon = false;
        coll.enabled = true;
    }
    public void Going()
    {
        if (isintheairgoon)
        {
            rb.velocity = new Vector2(-2, 0);
        }
    }
}
