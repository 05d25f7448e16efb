/*
 * Adds nothing to zombieeat; Start only runs the base setup.
 */
using UnityEngine;
using UnityEngine.UI;
public class Guangjianjianqi:zombieeat
{
    protected override void Start()
    {
        base.Start();
    }
    private void Update()
    {

    }
}
