using UnityEngine;

// 胆小菇之梦里的增哥植物: 它的子弹（子对象）在动画里读这两个次数
public class DXGZMP_zengge : MonoBehaviour
{
    public int needshoottimes; //需要攻击的次数
    public int presentshoottimes; //已经攻击了的次数
}
