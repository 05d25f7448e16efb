/*
 * A sun-producing plant. StartCreate schedules yangguangbeileisunnumbers sun spawns at sunpoint,
 * sunpertime seconds apart, the first with zero delay. With 3 suns and 0.5 seconds, they are
 * scheduled at 0, 0.5 and 1 seconds.
 */
using UnityEngine;

public class Yangguangbeilei : AllPlants
{
    public Transform sunpoint;
    public GameObject Sun;
    public int yangguangbeileisunnumbers;
    public float sunpertime;

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    public void StartCreate()
    {
        for(int current = 0;current < yangguangbeileisunnumbers;current ++)
        {
            Invoke("CreateSingleSun", current * sunpertime);
        }
    }

    public void CreateSingleSun()
    {
        Instantiate(Sun,sunpoint.position,Quaternion.identity);
    }

}
