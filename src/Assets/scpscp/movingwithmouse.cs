/*
 * Keeps a sprite on the mouse cursor while globalScript reports a plant chosen and planting
 * allowed, copying the sprite from its imagePrefab; otherwise the object is parked at (-40, -40)
 * with no sprite.
 */
using UnityEngine;

public class movingwithmouse : MonoBehaviour
{
    public 全局代码 globalScript;
    public bool haschoosenoneplant1;

    public Vector3 mouseposition;

    private SpriteRenderer targetRenderer;

    private void Start()
    {
        globalScript = GameObject.FindWithTag("wholescp").GetComponent<全局代码>();
        targetRenderer = GetComponent<SpriteRenderer>();
        transform.position = new Vector3(-40f, -40f, 0f);
    }

    private void Update()
    {


        mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // ScreenToWorldPoint with the mouse's z of 0 returns the camera's z; resetting z to 0
        // keeps the sprite on the 2D plane.
        mouseposition = new Vector3(mouseposition.x, mouseposition.y, 0f);

        haschoosenoneplant1 = globalScript.haschoosenoneplant;

        if (haschoosenoneplant1 && globalScript.canplant)
        {
            transform.position = mouseposition;

            SpriteRenderer imageSpriteRenderer = globalScript.imagePrefab.GetComponent<SpriteRenderer>();

            targetRenderer.sprite = imageSpriteRenderer.sprite;

        }
        else
        {
            transform.position = new Vector3(-40f, -40f, 0f);
            targetRenderer.sprite = null;
        }

        // This runs after the follow branch, so holding the right button hides the preview for
        // that frame even while a plant is chosen.
        if (Input.GetMouseButton(1) == true)
        {
            transform.position = new Vector3(-40f, -40f, 0f);
            targetRenderer.sprite = null;
        }
    }
}
