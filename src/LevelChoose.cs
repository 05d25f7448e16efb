using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelChoose : MonoBehaviour
{
    /// <summary>
    /// Loads the scene named by the button's string argument, then plays the level-choice sound.
    /// </summary>
    public void OnButtonClick(string levelname)
    {
        SceneManager.LoadScene(levelname);
        SoundYinxiao.InstanceYinxiao.LevelChooseAudio();
    }
}
