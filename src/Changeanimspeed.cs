using UnityEngine;

public class Changeanimspeed : MonoBehaviour
{
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Each copy gets a speed from 0.8 to 1.2 so that copies do not animate in lockstep.
        anim.speed = Random.Range(0.8f, 1.2f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
