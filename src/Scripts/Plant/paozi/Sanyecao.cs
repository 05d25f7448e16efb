/*
 * Spawns the Wind prefab at the world origin through CreateBigcoll, using Wind2 instead when istwo
 * is set. When placed left of x 30, it also plays its AudioSource once after soudntime seconds.
 */
using UnityEngine;

/// <summary>
/// 三叶草
/// </summary>
public class Sanyecao : AllPlants
{
    public GameObject Wind;
    public GameObject Wind2;
    private AudioSource wind;
    public float soudntime;

    protected override void Start()
    {
        base.Start();
        wind = GetComponent<AudioSource>();
        if (transform.position.x < 30)
        {
            // Invoke finds Sound by its name, so renaming that method silently stops the delayed
            // play.
            Invoke("Sound", soudntime);
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    public void CreateBigcoll()
    {
        if (istwo)
        {
            Instantiate(Wind2, Vector3.zero, Quaternion.identity);
        }
        else
        {
            Instantiate(this.Wind, Vector3.zero, Quaternion.identity);
        }
    }

    public void Sound()
    {
        wind.Play();
    }
}
