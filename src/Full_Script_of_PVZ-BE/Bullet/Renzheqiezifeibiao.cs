/*
 * A shuriken that removes itself after 2.35 seconds and travels along a circular arc around
 * rotationposs, which Setrotationcenter sets from a target point. With istwo it rolls one random
 * bonus when it spawns.
 */
using UnityEngine;


public class Renzheqiezifeibiao : trueBullet
{
    public bool isjufeng;
    public bool istwo;
    public float rotationSpeed = 154.30775f;
    public Vector2 rotationposs;
    public float radious;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rotationSpeed = 154.30775f;
        Invoke("disappear", 2.35f);
        if (istwo)
        {
            // random runs from 0 to 14. 0 gives knockback, 1 full freeze, 2 or 3 double damage, 4
            // to 6 stun, 8 to 10 freeze, and 7 or 11 to 14 nothing, e.g. double damage has a 2 in
            // 15 chance.
            int random = Random.Range(0,15);
            if (random == 0)
            {
                canjitui = true;
            }
            if (random==1)
            {
                truefreezebullet = true;
                freezebullet = true;
            }
            if (random>3&&random<7)
            {
                canxuanyun = true;
            }
            if (random == 2 || random == 3)
            {
                damage *= 2;
            }
            if (random>7&&random<11)
            {
                freezebullet = true;

            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(rotationposs, Vector3.forward, rotationSpeed*Time.deltaTime);
        // This cancels the spin added by the first rotation, so the shuriken orbits without
        // turning.
        transform.RotateAround(transform.position, Vector3.forward, -rotationSpeed * Time.deltaTime);

    }
    public void Setrotationcenter(Vector2 tryposs)
    {
        // The center sits above the midpoint, high enough that this position and the point at
        // tryposs.x on the same y both lie on a radius-4 circle. For a gap of 4, 16 - 16/4 = 12,
        // which gives a rise of about 3.46. A gap of 8 or more leaves nothing positive under the
        // root, so the center stays on the current y.
        if (16-(tryposs.x-transform.position.x)*(tryposs.x - transform.position.x) / 4>0)
        {
            rotationposs = new Vector2((transform.position.x + tryposs.x) / 2, transform.position.y +
            Mathf.Sqrt(16 - (tryposs.x - transform.position.x) * (tryposs.x - transform.position.x) / 4));
        }
        else
        {
            rotationposs = new Vector2((transform.position.x + tryposs.x) / 2, transform.position.y);
        }
        
    }
}
