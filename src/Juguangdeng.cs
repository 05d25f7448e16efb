/*
 * Cycles the sprite through random hues at 30% opacity, blending from startColor to endColor over
 * changeDuration seconds and then starting a new blend from the colour it reached.
 */
using UnityEngine;

public class Juguangdeng : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private Color startColor; // 变色前的起始颜色
    private Color endColor; // 变色后的颜色
    public float changeDuration = 1f; // 变色时间
    private float t;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // 设置起始颜色为随机颜色
        startColor = GenerateRandomColor();
        // 设置结束颜色为随机颜色
        endColor = GenerateRandomColor();
        // 设置初始颜色为起始颜色
        spriteRenderer.color = startColor;
    }

    // Update is called once per frame
    void Update()
    {
        // With changeDuration 2, t grows by 0.5 per second, so each blend takes 2 s; Color.Lerp
        // clamps t, and the reset at 1 drops any overshoot.
        t += Time.deltaTime / changeDuration;
        Color currentColor = Color.Lerp(startColor, endColor, t);
        currentColor.a = 0.3f;
        spriteRenderer.color = currentColor;


        if (t >= 1f)
        {
            t = 0f;
            startColor = endColor;
            endColor = GenerateRandomColor();
        }
    }

    private Color GenerateRandomColor()
    {
        Color randomColor = Random.ColorHSV();
        randomColor.a = 0.3f;
        return randomColor;
    }
}
