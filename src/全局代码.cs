/*
 * Holds the shared state for card choosing and planting. During the choosing phase (choosetime),
 * Update probes 11 slot positions for objects on imagelayer, and letsrock ends the phase only when
 * the first free slot is index 9. After that, Touchkacao and touchkacao10 select a card or the
 * shovel and drive the highlight frames through chokc and chokc10; Touchkacao also checks sun
 * against suncost, and a right click cancels. It also records the game start and total time and
 * counts isyumi plants every 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;

public class 全局代码 : MonoBehaviour
{
    public bool canstart;
    public bool slowtime; ////执行慢速的命令
    public bool spacetime; ////执行铲子的命令
    public bool gamestart; ////当游戏开始执行
    public bool gameend; ////当游戏结束执行
    public GameObject pauseerye;
    public int minFalseIndex;
    public int wholesunnumber; //这个是总阳光
    public bool sunisenough; //判断阳光数是否足够

    public Vector2[] kacaopos;
    public bool chokc10; //chokc的第10位
    public bool[] chokc = new bool[9];
    public GameObject[] choosenkuangkuang = new GameObject[10];
    public GameObject[] blocks = new GameObject[9];
    public GameObject choosenplant;
    public float wholegametime; ////游戏总时长

    public float gamestarttiem; //游戏开始时间
    public Vector2 center;

    private void Start()
    {
        StartCoroutine(ExecuteEverySecond());
        boolArray = new bool[11];
        plantnonplant = new bool[9];
        mousePosition.z = 0;
        choosetime = true;
        // -1 marks these times as not yet recorded, so Update writes each one only once.
        gamestarttiem = -1;
        wholegametime = -1;
    }

    public int trueIsYumiCount = -1; //计算预埋的数量

    private void Update()
    {
        if (gamestart && gamestarttiem < 0) //计算游戏开始时间
        {
            gamestarttiem = Time.time; //计算游戏开始时间
        }

        if (gameend && wholegametime < 0) //计算游戏总时间
        {
            wholegametime = Time.time - gamestarttiem; //计算游戏总时间
        }

        // Holding the right button after the choosing phase cancels the selection on every frame
        // it is down.
        if (Input.GetMouseButton(1) && haschoosenoneplant && !choosetime)
        {
            cancleselect();
        }

        if (!choosetime && !wholeblock.activeSelf)
        {
            wholeblock.SetActive(true); //打开块块
        }

        if (choosetime)
        {
            // 遍历数组中的每个元素
            for (int i = 0; i < boolArray.Length; i++)
            {
                // 计算i对应的位置
                checkarray = new Vector2(50f, (i * -5) - 25);
                // Slot i is probed at (50, -25 - 5i) with radius 2.4, so slot 0 sits at y = -25
                // and slot 9 at y = -70.
                Collider2D collider =
                    Physics2D.OverlapCircle(this.checkarray, 2.4f, imagelayer); //检测位置是否存在碰撞体，这里可以根据实际情况修改检测范围和条件

                // 如果存在碰撞体，则将对应布尔值设为true
                if (collider != null)
                {
                    boolArray[i] = true;
                }
                else
                {
                    boolArray[i] = false;
                }
            }
        }

        minFalseIndex = FindMinFalseIndex();

        if (!choosetime) //如果可以选植物
        {
            // canplant is forced off only while sun is -1 or lower; nothing here turns it back on.
            if (wholesunnumber <= -1)
            {
                this.canplant = false;
            }

            if (choosenplant == null) //如果还没有选植物
            {
                for (int i = 0; i < 9; i++)
                {
                    chokc[i] = false; //关掉选中的
                }
            }

            for (int i = 0; i < 9; i++)
            {
                // Each true entry in plantnonplant shows its block once and is then cleared.
                if (plantnonplant[i]) //如果图纸位置为空的话
                {
                    blocks[i].SetActive(true);
                    plantnonplant[i] = false;
                }
            }

            // The frames are driven only once choosenkuangkuang[9] is assigned; frame i then
            // mirrors chokc[i] and frame 9 mirrors chokc10.
            if (choosenkuangkuang[9] != null)
            {
                for (int i = 0; i < 9; i++)
                {
                    if (chokc[i])
                    {
                        choosenkuangkuang[i].SetActive(true);
                    }
                    else
                    {
                        choosenkuangkuang[i].SetActive(false);
                    }
                }

                if (chokc10 && choosenkuangkuang[9] != null)
                {
                    choosenkuangkuang[9].SetActive(true);
                }
                else
                {
                    choosenkuangkuang[9].SetActive(false);
                }
            }
        }

        // canstart holds when slots 0–8 are filled and slot 9 is empty; with all 11 filled the
        // index is -1 and starting is refused.
        if (minFalseIndex == 9)
        {
            canstart = true;
        }
        else
        {
            canstart = false;
        }
    }

    public void cancleselect() //取消选择
    {
        haschoosenoneplant = false;
        choosenplant = null;
        imagePrefab = null;
        for (int i = 0; i < 9; i++)
        {
            chokc[i] = false;
        }

        chokc10 = false;
    }


    IEnumerator ExecuteEverySecond() //检测预埋每5秒
    {
        while (true)
        {
            countyuminum(); //计算预埋植物数量
            yield return new WaitForSeconds(5f); //每 5 秒执行一次
        }
    }

    public void countyuminum() //检测预埋
    {
        // Counting starts at -1, so three tagged plants with isyumi give 2, and the result is
        // capped at 20; only objects tagged plant are looked at.
        trueIsYumiCount = -1;
        GameObject[] plants = GameObject.FindGameObjectsWithTag("plant");
        foreach (GameObject plant in plants)
        {
            AllPlants yuman = plant.GetComponent<AllPlants>();
            if (yuman != null && yuman.isyumi)
            {
                trueIsYumiCount += 1;
            }
        }

        if (trueIsYumiCount > 20)
        {
            trueIsYumiCount = 20;
        }
    }

    public bool choosetime = true; //选卡阶段

    // 通过循环遍历数组找不为True的元素
    private int FindMinFalseIndex()
    {
        // Returns the first unfilled slot, or -1 when every slot is filled.
        int minFalseIndex = -1;
        for (int i = 0; i < boolArray.Length; i++)
        {
            if (boolArray[i] == false && minFalseIndex == -1)
            {
                minFalseIndex = i;
            }
        }

        return minFalseIndex;
    }

    public void Touchkacao(int n)
    {
        // Touching a normal card always drops the shovel selection.
        chokc10 = false;
        if (!choosetime)
        {
            // A card is taken only if it is not already selected and its blocks[n] cover is
            // inactive; otherwise the touch deselects.
            if (!chokc[n] && blocks[n].gameObject.activeInHierarchy == false)
            {
                haschoosenoneplant = true;
                chokc[n] = true;
                for (int i = 0; i < 9; i++)
                {
                    if (i != n)
                    {
                        chokc[i] = false; //关掉选中的
                    }
                }

                // The plant is found by a 2.4-radius probe at kacaopos[n], and its image by a
                // probe 5 units to the right that must hit an object tagged plantimage.
                Collider2D plantstochoose =
                    Physics2D.OverlapCircle(kacaopos[n], 2.4f);
                if (plantstochoose != null)
                {
                    choosenplant = plantstochoose.gameObject;
                }

                AllPlants choosenplantscp = choosenplant.GetComponent<AllPlants>();
                //获取图纸对应的阳光
                Collider2D imagePrefabcoll =
                    Physics2D.OverlapCircle(new Vector2(kacaopos[n].x + 5, kacaopos[n].y), 2.4f);
                if (imagePrefabcoll != null)
                {
                    if (imagePrefabcoll.CompareTag("plantimage"))
                    {
                        imagePrefab = imagePrefabcoll.gameObject;
                    }
                }

                // 后续逻辑处理
                if (wholesunnumber >= choosenplantscp.suncost)
                {
                    this.canplant = true;
                }
                else
                {
                    this.canplant = false;
                }
            }
            else
            {
                cancleselect();
                chokc[n] = false;
            }

            // Too little sun undoes the selection and plays the not-enough-sun sound; for example,
            // 75 sun against suncost 100 fails.
            if (!canplant)
            {
                cancleselect();
                chokc[n] = false;
                SoundYinxiao.InstanceYinxiao.SunisnotenoughAudio();
            }
        }

        if (choosetime && Time.timeScale != 0)
        {
            // During choosing, touching card n clears its row: everything in a 20 by 2.5 box
            // centred 5 units right of kacaopos[n] is destroyed except objects tagged zuoxiajiao.
            // Nothing is cleared while timeScale is 0.
            var suoyoucoll = Physics2D.OverlapBoxAll(new Vector2(kacaopos[n].x + 5, kacaopos[n].y), new Vector3(20f, 2.5f, 10f), 0f);
            foreach (var col in suoyoucoll)
            {
                if (col.gameObject.tag != "zuoxiajiao")
                {
                    Destroy(col.gameObject);
                }
            }
        }
    }

    public void touchkacao10()
    {
        if (!chokc10)
        {
            this.haschoosenoneplant = true;
            chokc10 = true;
            for (int i = 0; i < 9; i++)
            {
                chokc[i] = false;
            }

            this.choosenplant = chanziobj; //把铲子做成一个虚拟植物
            imagePrefab = chanziimage;
            // Unlike Touchkacao, the shovel sets canplant without any sun check.
            canplant = true;
        }
        else
        {
            cancleselect();
            chokc10 = false;
        }
    }

    public GameObject wholeblock;
    public bool checkstartandenableblocks;
    public GameObject chanziobj;
    public GameObject chanziimage;

    public void letsrock()
    {
        // Calls are ignored unless canstart holds, meaning exactly the top nine slots are filled.
        if (canstart)
        {
            choosetime = false;
        }
    }

    public bool[] plantnonplant;
    private bool[] boolArray;
    private Vector2 checkarray;
    public LayerMask imagelayer;
    public LayerMask plantslayer;
    public bool haschoosenoneplant;
    public Vector3 mousePosition;
    public bool canplant = true;
    public GameObject imagePrefab;
}
