using UnityEngine;

// 新进度条（NewProgressobj）: 每来一波走一格, 一格的长短由这一段的波数决定
public class NewProcess : MonoBehaviour
{
    public float progress; //走过的进度, 每到一面旗子加 1

    public void GoOnce(int whole)
    {
        progress += 1f / whole;
    }
}
