/*
 * One lawn cell: each Update re-checks for a plant within 0.3 of its centre. A click outside card
 * choosing, with a selection and planting allowed, instantiates the selection here. A plant also
 * costs sun and starts its card's cooldown, and the selection is then cleared.
 */
using UnityEngine;

// 草地的一格: 知道上面有没有植物; 选中卡片时被点击, 就把选中的植物种在这一格
public class groundplant : MonoBehaviour
{
    public bool therehasbeenplants; //这一格已经有植物了
    public LayerMask plantslayer;
    private 全局代码 wholescp;
    private Sunnumber sunnumber;

    void Start()
    {
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        sunnumber = GameObject.Find("sun").GetComponent<Sunnumber>();
    }

    void Update()
    {
        therehasbeenplants = Physics2D.OverlapCircle(transform.position, 0.3f, plantslayer) != null;
    }

    private void OnMouseDown()
    {
        if (wholescp.choosetime || !wholescp.haschoosenoneplant || !wholescp.canplant || wholescp.choosenplant == null)
        {
            return;
        }
        bool isshovel = wholescp.choosenplant == wholescp.chanziobj; //铲子是一个虚拟植物
        // For example, a plant on an empty cell gives false != false, so it goes on; the shovel on
        // an empty cell gives false != true and returns.
        if (therehasbeenplants != isshovel) //植物只种在空格子, 铲子只铲有植物的格子
        {
            return;
        }
        Instantiate(wholescp.choosenplant, transform.position, Quaternion.identity);
        if (!isshovel)
        {
            sunnumber.sunnumerhere -= wholescp.choosenplant.GetComponent<AllPlants>().suncost;
            wholescp.plantnonplant[System.Array.IndexOf(wholescp.chokc, true)] = true; //打开这张卡的冷却
            therehasbeenplants = true;
            SoundYinxiao.InstanceYinxiao.PlantplantsAudio();
        }
        wholescp.cancleselect();
    }
}
