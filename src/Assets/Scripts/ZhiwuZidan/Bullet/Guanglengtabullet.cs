/*
 * Places and stretches a beam between firepoint and a target zombie, and stores a damage value
 * computed from connection counts. Setposandangle must run with a non-null zombie before
 * Damagezombies, because it stores the AllZombies component and the damage that Damagezombies
 * uses.
 */
using UnityEngine;

public class Guanglengtabullet : MonoBehaviour
{
    public Transform firepoint;
    public float damage, oridamage, mutiptimes;
    AllZombies thiszombiescp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Setposandangle(GameObject thiszombie,bool isone,int wholenumber,int connectnumber,int canconnectnumber)
    {

        // These two clamps enforce wholenumber ≤ canconnectnumber ≤ connectnumber before either
        // damage formula reads them.
        if(canconnectnumber > connectnumber)
        {
            canconnectnumber = connectnumber;
        }
        if(wholenumber > canconnectnumber)
        {
            wholenumber = canconnectnumber;
        }
        if (thiszombie!=null)
        {
            thiszombiescp= thiszombie.GetComponent<AllZombies>();

            if (isone)//全屏一发的伤害算法
            {
                // For example, oridamage 10, canconnectnumber 2, connectnumber 3, mutiptimes 1.5
                // and wholenumber 1 give 10*2*2*3.375/1 = 135.
                damage = oridamage * canconnectnumber * canconnectnumber * Mathf.Pow(mutiptimes, connectnumber)/wholenumber;

            }
            else
            {
                damage = oridamage * canconnectnumber * Mathf.Pow(mutiptimes, connectnumber);
            }
            // The rotation is reset first because Rotate below adds to the current angle rather
            // than setting it.
            transform.rotation = Quaternion.Euler(Vector3.zero);
            // The beam is centred halfway to the offset target, its x scale is distance / 1.29,
            // and it is turned by the atan2 angle. For example, firepoint (0,0) and target (3,4)
            // give centre (1.5,2), x scale about 3.88 and an angle of 53.13°.
            transform.position = new Vector3((firepoint.position.x + thiszombie.transform.position.x + thiszombiescp.shandianlanmeipianyi) / 2 , (firepoint.position.y + thiszombie.transform.position.y) / 2, 0);
            transform.localScale = new Vector3(Vector3.Distance(firepoint.position, new Vector3(thiszombie.transform.position.x + thiszombiescp.shandianlanmeipianyi, thiszombie.transform.position.y, 0)) / 1.29f, 1, 1);
            transform.Rotate(0, 0, Mathf.Atan2(thiszombie.transform.position.y - firepoint.position.y, thiszombie.transform.position.x + thiszombiescp.shandianlanmeipianyi - firepoint.position.x) * Mathf.Rad2Deg);

        }

    }
    public void Damagezombies()
    {
        if(thiszombiescp.alpha <0.5)
        {
            thiszombiescp.alpha = 0.5f;
        }
        if (thiszombiescp.alpha > 1 && thiszombiescp.alpha < 1.9f)
        {
            thiszombiescp.alpha = 1.1f;
        }
        // The stun call happens only when the zombie will survive this hit.
        if(thiszombiescp.HPzom>damage)
        {
            thiszombiescp.HitXuanyunBullet();
        }
        thiszombiescp.diekind = 2;
        thiszombiescp.HPzom -= damage;
    }
    public void Setactivefalse()
    {
        gameObject.SetActive(false);
    }
    
}
