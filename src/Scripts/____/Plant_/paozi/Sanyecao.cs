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
            float a = 0;
            float b = 0;
            float c = 0;
            GameObject wind = Instantiate(Wind2, new Vector3(a, b, c), Quaternion.identity);
        }
        else
        {
            float a = 0;
            float b = 0;
            float c = 0;
            GameObject wind = Instantiate(this.Wind, new Vector3(a, b, c), Quaternion.identity);
        }
    }

    public void Sound()
    {
        wind.Play();
    }
}
