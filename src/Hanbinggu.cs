/*
 * Spawns Hanbing2 with istwo, or Hanbing1 otherwise, at the world origin rather than at the plant,
 * and plays its sound through the shared SoundYinxiao instance.
 */
using UnityEngine;

public class Hanbinggu : AllPlants
{
    public GameObject Hanbing1;
    public GameObject Hanbing2;

    protected override void Start()
    {
        base.Start();

    }


    protected override void Update()
    {
        base.Update();
    }

   
    public void CreateBigcoll()
    {
        if (istwo == true)
        {
            Instantiate(Hanbing2, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else
        {
            Instantiate(Hanbing1, new Vector3(0,0,0), Quaternion.identity);
        }
    }

    public void Sound()
    {
        SoundYinxiao.InstanceYinxiao.HanbingguAudio();

    }


}
