using UnityEngine;

public class Wavesetfalse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Deactivates the object rather than destroying it, so it can be re-enabled.
    /// </summary>
    public void SetFalse()
    {
        gameObject.SetActive(false);
    }

    public AudioSource waveaudio;

    public void Sound()
    {
        waveaudio.Play();
    }
}
