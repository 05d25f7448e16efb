/*
 * Runs a mine that arms underground and explodes once sbisbitting is set. Isready fires after
 * readytime (1 second at level one), Isout swaps to the big collider and shadow, and Enbaleboom
 * plays the sound and spawns the explosion.
 */
using UnityEngine;

public class tudoudilei : AllPlants
{
    public GameObject bigshade;
    public GameObject smallshad;
    public GameObject smallboom;
    public GameObject trygrow;


    public float readytime;

    public BoxCollider2D bigcoll;
    public BoxCollider2D smallcoll;
    public bool hasbeenout;

    public GameObject boom;
    protected override void Start()
    {
        base.Start();
        if(isone)
        {
            readytime = 1;
        }

        Invoke("Isready", readytime);
        bigshade.SetActive(false);
        smallshad.SetActive(true);
    }



    protected override void Update()
    {
        base.Update();

        // There is no run-once guard here, so every frame with sbisbitting set after surfacing
        // sets HP back to 300 and keeps the big collider off.
        if(sbisbitting && hasbeenout)//压发得先出土
        {
            anim.SetBool("readytoboom", true);
            HP = 300;
            bigcoll.enabled = false;


        }


        Die();

    }

    public void Isout()
    {
        anim.SetBool("isout", true);
        bigcoll.enabled = true;
        smallcoll.enabled = false;

        bigshade.SetActive(true);
        smallshad.SetActive(false);
        hasbeenout = true;
    }

    public void Isready()
    {
        anim.SetBool("isready", true);
    }

    public void Enbaleboom()
    {
        SoundYinxiao.InstanceYinxiao.PotatomineAudio();

        // The boom prefab sits 0.2 above the mine, and smallboom spawns at the mine itself.
        Instantiate(boom, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), Quaternion.identity);

        Instantiate(smallboom, transform.position, Quaternion.identity); ;
    }

    
}
