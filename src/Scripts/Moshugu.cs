/*
 * A card-throwing shooter. shoottrybullet sets the attack animation from a box check, and
 * Shoottruebullet spawns cards. With isone, each shot picks red or black at even odds, and
 * sametimes tracks how many shots in a row matched the previous colour. Longer streaks add extra
 * random cards, and a fourth match in a row gives a boom volley instead. With istwo, it fires
 * twobullet with chance twoposs, and otherwise a plain red or black card.
 */
using UnityEngine;

public class Moshugu : AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public LayerMask zombies;
    public GameObject twobullet;
    private AudioSource shuyinxiao;
    public GameObject redcard,blackcard;
    public GameObject redcardrandom, blackcardrandom;
    public GameObject redboom, blackboom;
    public GameObject redboomrandom, blackboomrandom;
    /// <summary>
    /// With lastmodeisred at its default false, the first shot lands on 0 whichever colour it is:
    /// black increments from -1 and red resets.
    /// </summary>
    public int sametimes = -1;//还没出过牌
    public bool isred;
    public bool lastmodeisred;
    public float twoposs;

    protected override void Start()
    {
        base.Start();
        shuyinxiao = GetComponent<AudioSource>();

    }
    protected override void Update()
    {
        base.Update();
    }

    public void shoottrybullet()
    {
        if(Physics2D.OverlapBox(checkpoint.position,halfsize, 0.0f, zombies))
        {
            thereisazombie = true;
            anim.SetBool("attack", true);

        }
        else
        {
            thereisazombie = false;
            anim.SetBool("attack", false);
        }
    }

    public void Shoottruebullet()
    {
        if (isone)
        {
            if (Random.Range(0.0f, 1.0f) < 0.5f)
            {
                isred = true;
            }
            else
            {
                isred = false;
            }
            // True when this colour equals the previous one; && binds tighter than ||, so this
            // reads as both red or both black.
            if (lastmodeisred && isred || (!lastmodeisred && (!isred)))
            {
                sametimes++;
            }
            else
            {
                sametimes = 0;
            }
            lastmodeisred = isred;
            // At sametimes 3 no plain card is thrown; that shot is replaced by the boom volley
            // below.
            if (isred && sametimes != 3)
            {
                Instantiate(redcard, firepoint.position, Quaternion.identity);
                shuyinxiao.Play();
            }
            else
            {
                if(sametimes != 3)
                {
                    Instantiate(blackcard, firepoint.position, Quaternion.identity);
                    shuyinxiao.Play();
                }
            }
            
            // Trace for black, black, black, black: sametimes goes 0, 1, 2, 3. That gives one
            // card, then a card plus one random card, then a card plus two random cards, then a
            // boom plus three boomrandoms.
            if (sametimes == 1)
            {
                if(isred)
                {
                    Instantiate(redcardrandom, firepoint.position, Quaternion.identity);
                }
                else
                {
                    Instantiate(blackcardrandom, firepoint.position, Quaternion.identity);
                }

            }
            if (sametimes == 2)
            {
                if (isred)
                {
                    Instantiate(redcardrandom, firepoint.position, Quaternion.identity);
                    Instantiate(redcardrandom, firepoint.position, Quaternion.identity);

                }
                else
                {
                    Instantiate(blackcardrandom, firepoint.position, Quaternion.identity);
                    Instantiate(blackcardrandom, firepoint.position, Quaternion.identity);

                }
            }
            if (sametimes == 3)
            {
                // Dropping back to 2 keeps the streak alive, so one more matching colour reaches 3
                // again and repeats the volley instead of climbing past it.
                sametimes = 2;
                
                if (isred)
                {
                    Instantiate(redboom, firepoint.position, Quaternion.identity);
                    Instantiate(redboomrandom, firepoint.position, Quaternion.identity);
                    Instantiate(redboomrandom, firepoint.position, Quaternion.identity);
                    Instantiate(redboomrandom, firepoint.position, Quaternion.identity);


                }
                else
                {
                    Instantiate(blackboom, firepoint.position, Quaternion.identity);
                    Instantiate(blackboomrandom, firepoint.position, Quaternion.identity);
                    Instantiate(blackboomrandom, firepoint.position, Quaternion.identity);
                    Instantiate(blackboomrandom, firepoint.position, Quaternion.identity);

                }
            }
        }
        // isone and istwo are tested separately, so with both true a single call runs both
        // branches.
        if(istwo)
        {
            if (Random.Range(0.0f, 1.0f) < twoposs)
            {
                Instantiate(twobullet, firepoint.position, Quaternion.identity);
            }
            else
            {
                if (Random.Range(0.0f, 1.0f) < 0.5f)
                {
                    Instantiate(redcard, firepoint.position, Quaternion.identity);
                    shuyinxiao.Play();
                }
                else
                {
                    Instantiate(blackcard, firepoint.position, Quaternion.identity);
                    shuyinxiao.Play();
                }
            }
        }
    }
}
