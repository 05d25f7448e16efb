/*
 * Runs the level intro as flags stepped in FixedUpdate. After starttime the camera speeds up
 * rightwards, brakes past rightmax, then opens the plant-choosing panel and slides kacaoUI in.
 * When the global component's choosetime turns false, the panel rises and the camera pans back
 * left to leftmax. After that, on fixed delays, xiaotuichemen, chanzi, the ready-set-plant prompt
 * and the PlayGrassWalk music appear, and gamestart is raised. The use* flags make each one-time
 * step fire once.
 */
using UnityEngine;

public class maincamera : MonoBehaviour
{
    public float starttime;
    public float moveuitime;
    public 全局代码 wholescp;
    public bool finishchoose;
    public bool finishmovecamera;
    public bool canmovecamera;
    public bool isdifficult;
    public bool useonce;//取消选择阶段
    public bool usetiwce;
    public bool usethreetimes;//卡槽启动
    public bool usefour;
    /// <summary>
    /// X bounds for the pans: the rightward pan brakes only past rightmax, and the return pan stops
    /// at or beyond leftmax.
    /// </summary>
    public float leftmax = -1.98f;
    public float rightmax = 0.35f;

    /// <summary>
    /// True while speed ramps up; the first pan clears it at cruise speed, and movecameraback sets
    /// it again for the return.
    /// </summary>
    public bool isspdup = true;
    public float maxspeed = 2.67f;
    public float acc = 5.3f;
    public float speed = 0f;
    public bool maincameranolongermove;
    public bool startup;
    public float kacaospeed;

    public GameObject chooseplants;
    public GameObject readysetplant;
    public GameObject caidan;
    public GameObject jiasu;
    public GameObject jiansu;
    public GameObject xiaotuichemen;
    public GameObject sky;
    public GameObject chanzi;
    public GameObject kacaoUI;
    public GameObject xinghuiUI;
    public GameObject Zombiesshow;
    public bool gamestart;

    private void Start()
    {

        wholescp = GameObject.FindWithTag("wholescp").GetComponent<全局代码>();
        SoundMusic.InstanceMusic.PlayChooseplant();
        Invoke("movecamera", starttime);

        Time.timeScale = 1f;

    }


    private void FixedUpdate()
    {
        // Copied every fixed step, so the global component's gamestart mirrors this field, which
        // only PlayBGM sets true.
        wholescp.gamestart = gamestart;
        if (startup)
        {
            chooseplants.transform.Translate(Vector3.up * 2000 * Time.fixedDeltaTime);
        }
        finishchoose = !wholescp.choosetime;
        if (!maincameranolongermove)
        {
            if (!finishchoose)
            {
                if (canmovecamera)
                {
                    // Ramp example: with acc 5.3 and a 0.02 s fixed step, speed grows 0.106 per
                    // step, reaching 2.65 after 25 steps and 2.756 on the 26th, which trips the
                    // cruise check below.
                    if(speed < maxspeed)
                    {
                        if(isspdup)
                        {
                            speed += acc * Time.fixedDeltaTime;
                            transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);
                        }
                    }

                }
                if(canmovecamera)
                {
                    // 2.66 sits just under the 2.67 default maxspeed, so once the ramp passes it
                    // the pan moves at constant speed and isspdup stays false.
                    if(speed > (2.66f))
                    {
                        isspdup = false;
                        transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);
                    }
                }
                if (canmovecamera)
                {
                    // Braking runs only past rightmax; because the camera still moves right while
                    // slowing, it stays past rightmax until speed reaches zero.
                    if (transform.position.x > rightmax)
                    {
                        if (speed > 0f)
                        {
                           
                            speed -= acc * Time.fixedDeltaTime;
                            transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);
                        }
                    }
                }
                if (canmovecamera)
                {
                    // Requiring isspdup false keeps this from firing at the very start, when speed
                    // is also 0.
                    if (speed <= 0 && isspdup == false)
                    {
                        canmovecamera = false;
                        finishmovecamera = true;
                    }
                }

                if (finishmovecamera)
                {
                    if (!usethreetimes)
                    {
                        usethreetimes = true;
                        caidan.SetActive(true);
                        chooseplants.SetActive(true);
                    }
                }
            }
            else
            {
                // Runs once when choosing ends: the panel starts rising, the choose music pauses,
                // and the return pan starts after moveuitime seconds.
                if (!useonce)
                {
                    useonce = true;
                    startup = true;
                    Invoke("movecameraback", moveuitime);
                    Invoke("DisableChoosePlants",3f);

                    SoundMusic.InstanceMusic.PauseChoose();

                }

            }

            if(finishchoose && canmovecamera)
            {
                if(canmovecamera)
                {
                    // During the return maxspeed is -2, so this drives speed down from 0 by 0.1
                    // per 0.02 s step (acc 5), reaching -2 after about 20 steps.
                    if (speed > maxspeed)
                    {
                        if (isspdup)
                        {
                            speed -= acc * Time.fixedDeltaTime;
                            transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);
                        }
                    }
                }
                if (speed <= maxspeed)
                {
                    isspdup = false;
                    transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);
                }
                if(canmovecamera)
                {
                    if (transform.position.x < leftmax)
                    {
                        if (speed < 0f)
                        {
                            speed += acc * Time.fixedDeltaTime;
                            transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);
                        }
                    }
                }

                    if (canmovecamera)
                    {
                        if (speed >= 0f && isspdup == false)
                        {
                            speed = 0;
                            maincameranolongermove = true;
                        }
                    }
                    // This check follows the braking branch in the same step, so the camera halts
                    // on its first step at or past leftmax instead of easing to zero.
                    if (transform.position.x <= leftmax)
                    {
                        speed = 0;
                        maincameranolongermove = true;
                    }
                

            }
        }
        else
        {
            if (!usetiwce )
            {
                usetiwce = true;    
                xiaotuichemen.SetActive(true);
                chanzi.SetActive(true);
                Invoke("rspst", 0.5f);
                Invoke("PlayBGM", 3f);
            }
        }

        if (usethreetimes == true)
        {
            if(!usefour)
            {
                // The bar slides right until its x is 1 unit left of xinghuiUI; inside
                // FixedUpdate, Time.deltaTime equals the fixed step.
                if (kacaoUI.transform.position.x < ( xinghuiUI.transform.position.x - 1f))
                {
                    if (!kacaoUI.activeSelf)
                    {
                        kacaoUI.SetActive(true);
                    }
                    Vector3 kacaomove = new Vector3(kacaospeed * Time.deltaTime, 0, 0);
                    kacaoUI.transform.Translate(kacaomove);
                }
                else
                {
                    if (!usefour)
                    {
                        usefour = true;
                        kacaoUI.transform.position = new Vector3(xinghuiUI.transform.position.x - 1f, kacaoUI.transform.position.y, kacaoUI.transform.position.z);
                        xinghuiUI.SetActive(true);
                    }
                }
            }
           
           

        }



    }

    public void movecamera()
    {
        canmovecamera = true;
    }

    public void movecameraback()
    {

        // Resets the shared motion fields for the leftward pan: a negative maxspeed makes the
        // return branch in FixedUpdate accelerate leftwards from rest.
        maxspeed = -2f;
        speed = 0f;
        acc = 5f;
        isspdup = true;
        canmovecamera = true;
        xinghuiUI.SetActive(false);
        jiasu.SetActive(true);
        jiansu.SetActive(true);

    }

    public void rspst()
    {
        readysetplant.SetActive(true);
        SoundYinxiao.InstanceYinxiao.ReadysetPlantAudio();
    }

    public void PlayBGM()
    {
        SoundMusic.InstanceMusic.PlayGrassWalk();
        sky.SetActive(true);
        gamestart = true;
        Zombiesshow.SetActive(false);
    }

    public void DisableChoosePlants()
    {
        chooseplants.SetActive(false);
    }
}
