/*
 * Spawns scripted zombie groups when the wave counter on the NewZombieCome component on the same
 * object changes. Update compares that counter with the last wave it saw. On a change it scans
 * four wave lists. Red and black rushes send three zombies down one random lane, a second apart.
 * Red-eye and Huoba entries drop a set number at once on random lanes, with the counts read at the
 * same index as their wave lists.
 */
using UnityEngine;

public class LightningWarCome : MonoBehaviour
{
    NewZombieCome thiscome;
    public GameObject[] lines;
    public GameObject Red;
    public GameObject Black;
    public GameObject RedEye;
    public GameObject[] Huobas;
    /// <summary>
    /// The value 10 means no lane is chosen yet. A group picks its lane on its first call and keeps
    /// it until the group ends.
    /// </summary>
    private int redline=10;
    private int blackline=10;
    int presentrednum;
    int presentblacknum;
    int thistimewave;
    public int[] RushRedWave;
    public int[] RushBlackWave;
    public int[] RushRedEyeWave;
    public int[] ThrowHuobaWave;
    public int[] RushRedEyeNumber;
    public int[] ThrowHuobaNumber;
    // Start is called before the first frame update
    void Start()
    {
        thiscome = gameObject.GetComponent<NewZombieCome>();
    }
    // Update is called once per frame
    void Update()
    {
        // This fires only when the counter changes, so each wave's events run once. A wave value
        // listed twice in one array triggers its event twice.
        if (thistimewave != thiscome.presentWave)
        {
            thistimewave = thiscome.presentWave;

            for(int i = 0; i < RushRedWave.Length; i++)
            {
                if (RushRedWave[i] == thistimewave)
                {
                    ComeRed();
                }
            }
            for(int i = 0; i < RushBlackWave.Length; i++)
            {
                if (RushBlackWave[i] == thistimewave)
                {
                    ComeBlack();
                }
            }
            for (int i = 0; i < RushRedEyeWave.Length; i++)
            {
                if (RushRedEyeWave[i] == thistimewave)
                {
                    ComeRedEye(RushRedEyeNumber[i]);
                }
            }
            for (int i = 0; i < ThrowHuobaWave.Length; i++)
            {
                if (ThrowHuobaWave[i] == thistimewave)
                {
                    ComeHuoba(ThrowHuobaNumber[i]);
                }
            }
        }
    }
    public void ComeRed()
    {
        if (redline==10)
        {
            redline = Random.Range(0, lines.Length);
        }
        if (presentrednum < 3)
        {
            Instantiate(Red, lines[redline].transform.position, Quaternion.identity);
            presentrednum = presentrednum + 1;
            // Each call schedules the next one a second later. The fourth call finds the count at
            // 3 and resets the count and lane, so a group is three zombies over about two seconds.
            Invoke("ComeRed", 1);
        }
        else
        {
            presentrednum = 0;
            redline = 10;
        }
    }
    public void ComeBlack()
    {
        if (blackline == 10)
        {
            blackline = Random.Range(0, lines.Length);
        }
        if (presentblacknum < 3)
        {
            Instantiate(Black, lines[blackline].transform.position, Quaternion.identity);
            presentblacknum = presentblacknum + 1;
            Invoke("ComeBlack", 1);
        }
        else
        {
            presentblacknum = 0;
            blackline = 10;
        }
    }
    public void ComeRedEye(int n)
    {
        for(int i = 0; i < n; i++)
        {
            Instantiate(RedEye, lines[Random.Range(0, lines.Length)].transform.position, Quaternion.identity);
        }
    }
    public void ComeHuoba(int n)
    {
        // One prefab type is chosen for the whole batch; only the lane varies per instance.
        int i = Random.Range(0, Huobas.Length);
        for (int j = 0; j < n; j++)
        {
            Instantiate(Huobas[i], lines[Random.Range(0, lines.Length)].transform.position, Quaternion.identity);
        }
    }
}
