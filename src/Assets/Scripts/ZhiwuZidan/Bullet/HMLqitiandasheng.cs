/*
 * Swings the bullet around rotationpos while startrotate is set. Once its signed z angle falls
 * below -50°, it keeps swinging ever faster with its collider off and the "disappear" animation
 * bool set. Enablecoll turns the collider on and starts the swing.
 */
using UnityEngine;

public class HMLqitiandasheng : trueBullet
{
    public Transform rotationpos;
    public bool startrotate;
    BoxCollider2D coll;
    public float angle=60;
    public float rotationSpeed = -5;
    public float acc = 1;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        coll =GetComponent<BoxCollider2D>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startrotate==true)
        {
            angle = rotationSpeed*Time.deltaTime;
            transform.RotateAround(rotationpos.position, Vector3.forward,angle);
        }
        // DeltaAngle maps eulerAngles.z into -180..180, so 305° reads as -55. rotationSpeed then
        // grows by -5 per second, from -5 to -10 after one second. Discoll runs each frame here,
        // which also stops the first block.
        if (Mathf.DeltaAngle(0, transform.eulerAngles.z) < -50f)
        {
            rotationSpeed-=  5*Time.deltaTime;
            Discoll();
            angle = rotationSpeed * Time.deltaTime;
            transform.RotateAround(rotationpos.position, Vector3.forward, angle);
        }
    }
    public void Enablecoll()
    {
        coll.enabled = true;
        startrotate= true;
        angle = 60;
    }
    public void Discoll()
    {
        coll.enabled = false;
        startrotate= false;
        anim.SetBool("disappear", true);
    }
}
