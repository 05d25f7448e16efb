/*
 * Clicking this object's collider loads the scene named in nextSceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public string nextSceneName;

    void OnMouseDown()
    {
        SceneManager.LoadScene(nextSceneName);
    }
}
