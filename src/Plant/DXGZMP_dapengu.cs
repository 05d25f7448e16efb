using UnityEngine;

// 胆小菇之梦里的大喷菇植物: 它的子弹（子对象）在动画里读这两个次数
public class DXGZMP_dapengu : MonoBehaviour
{
    public int needshoottimes; //需要喷的次数
    public int presentshoottimes; //已经喷了的次数
}
