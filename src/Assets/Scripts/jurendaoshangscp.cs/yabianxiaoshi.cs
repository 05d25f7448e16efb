/*
 * Hides its own GameObject 0.1 s after each enable.
 */
using UnityEngine;
using UnityEngine.UI;
public class yabianxiaoshi : MonoBehaviour
{
    private void OnEnable()
    {
        Invoke("disappear", 0.1f);
    }

    public void disappear()
    {
        gameObject.SetActive(false);
    }
}
