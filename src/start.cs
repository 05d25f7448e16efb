/*
 * Activates whole and resets Time.timeScale to 1. On any platform other than the Windows editor or
 * player, it also fits the main camera to a centred 16:9 viewport.
 */
using UnityEngine;

public class start : MonoBehaviour
{
    public GameObject whole;

    // Start is called before the first frame update
    void Start()
    {
        whole.SetActive(true);
        Time.timeScale = 1;

        if (!(Application.platform == RuntimePlatform.WindowsEditor | Application.platform == RuntimePlatform.WindowsPlayer))
        {
            AndFullScreen();
        }
    }

    public void AndFullScreen()
    {
        float currentRatio = (float)Screen.width / Screen.height;

        int windowWidth = Screen.width;
        int windowHeight = Screen.height;

        int fitWidth = Mathf.RoundToInt(windowHeight * (16f / 9f));
        int fitHeight = Mathf.RoundToInt(windowWidth / (16f / 9f));

        int offsetX = 0;
        int offsetY = 0;

        // Wider screens get side bars and taller ones get top and bottom bars; for example,
        // 2400x1080 gives fitWidth 1920, offsetX 240 and rect (0.1, 0, 0.8, 1).
        if (currentRatio > 16f / 9f)
        {
            offsetX = (windowWidth - fitWidth) / 2;
            fitHeight = windowHeight;
        }
        else
        {
            offsetY = (windowHeight - fitHeight) / 2;
            fitWidth = windowWidth;
        }

        Rect rect = new Rect((float)offsetX / windowWidth, (float)offsetY / windowHeight,
            (float)fitWidth / windowWidth, (float)fitHeight / windowHeight);
        Camera.main.rect = rect;
    }
}
