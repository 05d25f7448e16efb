/*
 * Cooldown mask: each time it is enabled it reads the cooldown of the plant card in its slot, then
 * counts down and switches itself off.
 */
using UnityEngine;

// 卡片的冷却遮罩（全局代码.blocks 之一）: 被打开后盖住对应的卡片, 过了那张卡植物的冷却时间就关掉
public class Blocks : MonoBehaviour
{
    public float lefttime; //剩下的冷却时间
    private 全局代码 wholescp;

    private void OnEnable()
    {
        SetCDtime();
    }

    void Update()
    {
        lefttime -= Time.deltaTime;
        if (lefttime <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    public void SetCDtime() //重新读取卡片上植物的冷却时间
    {
        if (wholescp == null)
        {
            wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        }
        int n = System.Array.IndexOf(wholescp.blocks, gameObject);
        Collider2D card = Physics2D.OverlapCircle(wholescp.kacaopos[n], 2.4f, wholescp.plantslayer);
        // With no card under the slot, lefttime is 0, so the mask switches off on its next Update.
        lefttime = card != null ? card.GetComponent<AllPlants>().CDtime : 0;
    }
}
