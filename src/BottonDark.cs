/*
 * Greys fsimage each frame to show the speed state. With isslow set, it darkens while
 * Time.timeScale is exactly 2. Otherwise it darkens for a running timeScale between 0 and 0.9, so
 * a game paused at 0 shows the normal colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottonDark : MonoBehaviour
{
    public Image fsimage;
    public bool isslow;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isslow == true)
        {
            if (Time.timeScale == 2)
            {
                fsimage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                fsimage.color = new Color(1f, 1f, 1f, 1f);
            }

            return;
        }


        if (Time.timeScale > 0 && Time.timeScale < 0.9f)
        {
            fsimage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
        else
        {
            fsimage.color = new Color(1f, 1f, 1f, 1f);
        }
    }
}
