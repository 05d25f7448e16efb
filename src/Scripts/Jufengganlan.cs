/*
 * A plant that plays its AudioSource 0.4 seconds after Start when placed at an x below 30. Its
 * Shoottruebullet spawns projectiles at a fixed x of -2 in its own row. With isone it spawns a
 * single onebullet. Otherwise it spawns a commonbullet in its row, plus a twobullet 1.29 units
 * above and another 1.29 units below.
 */
using UnityEngine;

public class Jufengganlan : AllPlants
{
    public GameObject onebullet;
    public GameObject twobullet;
    public GameObject commonbullet;
    private AudioSource wind;

    protected override void Start()
    {
        base.Start();
        wind = GetComponent<AudioSource>();
        if(transform.position.x < 30)
        {
            Invoke("Sound", 0.4f);
        }
        
    }

    protected override void Update()
    {
        base.Update();
    }

    public void Shoottruebullet()
    {
        if(isone)
        {
            Instantiate(onebullet, new Vector3(-2.0f, transform.position.y, 0.0f), Quaternion.identity);
        }
        else
        {
            Instantiate(commonbullet, new Vector3(-2.0f, transform.position.y, 0.0f), Quaternion.identity);
            Instantiate(twobullet, new Vector3 (-2.0f, transform.position.y + 1.29f,0.0f), Quaternion.identity);
            Instantiate(twobullet, new Vector3(-2.0f, transform.position .y - 1.29f, 0.0f), Quaternion.identity);
        }
    }

    public void Sound()
    {
        wind.Play();
    }
}
