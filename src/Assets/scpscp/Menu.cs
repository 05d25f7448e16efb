/*
 * Backs menu buttons and sliders: it shows or hides the menu, reload, main-menu and eryepause
 * panels, freezes or resumes game time with them, passes slider values to two audio mixers, and
 * reloads the current scene or loads LevelChoose.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject MenuPanal;
    public GameObject RealoadMenuPlanal;
    public GameObject MianMenuPanal;
    public GameObject eryepause;
    public AudioMixer YinxiaoMixer;
    public AudioMixer MusicMixer;

    public void EnableMenu()
    {
        MenuPanal.SetActive(true);
        // A timeScale of 0 halts scaled time, so physics steps and time-scaled movement stay
        // frozen until DisableMenu or CloseEryePause sets it back to 1.
        Time.timeScale = 0f;

    }

    public void DisableMenu()
    {
        MenuPanal.SetActive(false);
        eryepause.SetActive(false);
        Time.timeScale = 1f;
    }

    public void SetVolumYinxiao(float value) 
    {
        // The slider value goes straight into the mixer parameter exposed as Yinxiao, so the
        // slider's range must match what that parameter accepts.
        YinxiaoMixer.SetFloat("Yinxiao", value);
    }

    public void SetVolumMusic(float value)
    {
        MusicMixer.SetFloat("Music", value);
    }

    public void EnableReload()
    {
        RealoadMenuPlanal.SetActive(true);
    }

    public void DisableReload()
    {
        RealoadMenuPlanal.SetActive(false);
    }

    public void EnableMainMenu()
    {
        MianMenuPanal.SetActive(true);
    }

    public void DisableMainMenu()
    {
        MianMenuPanal.SetActive(false);
    }

    public void Reload()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Loadmain()
    {
        SceneManager.LoadScene("LevelChoose");
    }

    public void Sound()
    {
        SoundMusic.InstanceMusic.BottonAudio();
    }

    public void EryePause()
    {
        eryepause.SetActive(true);
        Time.timeScale = 0f;
    }

    public void CloseEryePause()
    {
        eryepause.SetActive(false);
        MenuPanal.SetActive(false);
        Time.timeScale = 1f;
    }


}
