/*
 * Holds one music AudioSource and one for button clicks, and exposes the last-awakened instance
 * through a static field. Update pauses the level music while Time.timeScale is below 0.1 and
 * plays again once it rises, using ispaused to remember that it paused.
 */
using UnityEngine;

public class SoundMusic : MonoBehaviour
{
    public static SoundMusic InstanceMusic;
    public AudioSource AudioSource;
    public AudioSource bottonSource;
    public bool ispaused;
    //不同关卡不同音乐
    [SerializeField]
    private AudioClip Grasswalk; 
    [SerializeField]
    private AudioClip Lookupatthesky;
    [SerializeField]
    private AudioClip Botton;
    private void Awake()
    {
        // No duplicate check: whichever instance wakes last overwrites the static reference.
        InstanceMusic = this;
    }
    /// <summary>
    /// 播放关卡音乐
    /// </summary>
    public void PlayGrassWalk()
    {
        AudioSource.clip = Grasswalk;
        AudioSource.Play();
    }
    //播放选卡界面音乐
    public void PlayChooseplant()
    {
        AudioSource.clip = Lookupatthesky;
        AudioSource.Play();
    }
    //暂停选卡界面音乐
    public void PauseChoose()
    {
        // Clearing the clip also makes AudioPlay skip playback until another clip is set.
        AudioSource.clip = null;
    }
    /// <summary>
    /// 暂停关卡音乐
    /// </summary>
    public void PauseGrassWalkAudio()
    {
        if (AudioSource.clip == Grasswalk)
        {
            AudioSource.Pause();  
        }
 
    }
    public void AudioPlay()
    {
        // Playback is skipped while Update holds the music paused, so it cannot restart during a
        // frozen timescale.
        if (AudioSource.clip!=null&&!ispaused)
        {
            AudioSource.Play();
        }
    }

    // Update is called once per frame
    //检测游戏是否暂停来瞬时 暂停播放
    void Update()
    {
        // With timeScale 0 the level music pauses; with 1 it plays again. Only the Grasswalk clip
        // is ever paused here.
        if (Time.timeScale<0.1f)
        {
        if (AudioSource.clip == Grasswalk&&!ispaused)
        {
            AudioSource.Pause();
            ispaused = true;
            }
        }
        else
        {
            if (ispaused)
            {
                AudioSource.Play();
                ispaused = false;
            }
        }
    }
    /// <summary>
    /// 点击音效
    /// </summary>
    public void BottonAudio()
    {
        bottonSource.Play();
    }

}
