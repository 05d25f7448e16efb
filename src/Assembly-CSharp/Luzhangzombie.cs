/*
 * Gives a zombie a random integer HPzom from 400 to 1799; the upper bound is excluded by
 * Random.Range for ints. A roll against Superposs doubles that HP and both speeds. Update and the
 * trigger only call the base class.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class Luzhangzombie : AllZombies
{

    public float Superposs;
    public float thisposs;
    protected override void Start()
    {
        base.Start();

        HPzom = UnityEngine.Random.Range(400,1800);

        thisposs = UnityEngine.Random.Range(0f, 1f);
        if (thisposs < Superposs)
        {
            HPzom *= 2;
            origionspeed *= 2;
            slowspeed *= 2;
        }


    }

    protected override void Update()
    {
        base.Update();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);




    }

}
