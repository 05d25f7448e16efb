/*
 * On wake it gives its Image the fufu sprite with a 2% chance (Random.Range yields 0 to 99),
 * otherwise normol.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseErye : MonoBehaviour
{
    public Sprite fufu;
    public Sprite normol;
    Image image;
    void Awake()
    {
        image = GetComponent<Image>();
        if(Random.Range(0, 100) < 2)
        {
            image.sprite = fufu;

        }
        else
        {
            image.sprite = normol;
        }
    }

 
}
