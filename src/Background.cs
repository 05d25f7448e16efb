using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds an Animator reference and adds no behaviour of its own.
/// </summary>
public class Background : MonoBehaviour
{
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
    }
}
