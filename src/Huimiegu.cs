/*
 * Starts its boom animation as soon as it spawns. CreateDamage then spawns keng, baiping,
 * shanghai2 and yanwu with isone, or baiping, shanghai1 and yanwu otherwise; baiping and shanghai2
 * go at the world origin and the rest at their transforms.
 */
using UnityEngine;

public class Huimiegu : AllPlants
{
	[SerializeField] public GameObject keng;
	[SerializeField] public GameObject yanwu;
	[SerializeField] public GameObject baiping;
	[SerializeField] public GameObject shanghai1;
	[SerializeField] public GameObject shanghai2;

    public Transform kengpoint;
    public Transform damagepoint;
    public Transform yanwupoint;


    protected override void Start()
    {
        base.Start();

        anim.SetBool("boom", true);
    }

    protected override void Update()
    {
        base.Update();
    }

    public void CreateDamage()
    {
        if (isone)
        {
            Instantiate(keng, kengpoint.position, Quaternion.identity);
            Instantiate(baiping,new Vector3(0,0,0),  Quaternion.identity);
            Instantiate(shanghai2,new Vector3(0, 0, 0),  Quaternion.identity);
            Instantiate(yanwu, yanwupoint.position, Quaternion.identity);
        }
        else
        {
            Instantiate(baiping, new Vector3(0, 0, 0), Quaternion.identity);
            Instantiate(shanghai1,damagepoint.position,  Quaternion.identity);
            Instantiate(yanwu, yanwupoint.position, Quaternion.identity);
        }
        // The plant is destroyed right after the spawns, so the spawned objects outlive it.
        Destroy(gameObject);
    }

    public void Delayboom()
    {
        SoundYinxiao.InstanceYinxiao.HuimieguBomAudio();
    }
}
