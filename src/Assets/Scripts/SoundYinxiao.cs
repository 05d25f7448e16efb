/*
 * Plays sound effects for the whole scene from a pool of twenty AudioSource slots. Awake publishes
 * the instance through a static field, so other scripts can ask it for sounds. Each request method
 * claims the first slot with no clip, or slot 0 when every slot holds one. It then sets that
 * slot's volume and clip and turns looping off, but does not start it. Update later plays any
 * loaded slot it has not yet played, marks it used, and schedules ResetClip for the clip's length.
 * ResetClip empties finished slots so they can be claimed again. Update also pauses and resumes
 * every loaded slot as Time.timeScale crosses 0.3.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundYinxiao : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is only valid after this component has woken. If several instances
    /// exist, the last one to wake is the one stored.
    /// </summary>
    public static SoundYinxiao InstanceYinxiao;//声音管理类
    /// <summary>
    /// The clip fields are assigned in the Inspector. Each request method copies one of them into a
    /// pool slot.
    /// </summary>
    [SerializeField]
    private AudioClip collectsun;//收集阳光的音效
    [SerializeField]
    private AudioClip plantplants;//进行一次铲除的音效
    [SerializeField]
    private AudioClip waterplant;//浇水的音效
    [SerializeField]
    private AudioClip readysetplant;//准备植物完毕的音效
    [SerializeField]
    private AudioClip xiaotuiche;//小推车的音效
    [SerializeField]
    private AudioClip touchkacao;//碰到卡槽的音效
    [SerializeField]
    private AudioClip bottonclip;//按到按钮的音效

    /// <summary>
    /// Index of the slot the latest request wrote to. Every request method resets and recomputes
    /// it, so between calls it only shows where the last request went.
    /// </summary>
    public int minnotusesource;//最小未使用的audiosource
    [SerializeField]
    private AudioClip zombieeatyinxiao1;//僵尸吃东西的音效1
    [SerializeField]
    private AudioClip zombieeatyinxiao2;//僵尸吃东西的音效2
    [SerializeField]
    private AudioClip eaten;//被吃后的音效
    [SerializeField]
    private AudioClip dianjichanzi;//点击铲子的音效
    [SerializeField]
    private AudioClip sunisnotenough;//点击太阳不足的音效
    [SerializeField]
    private AudioClip thezombiesarecoming;//僵尸来袭的提示音效
    [SerializeField]
    private AudioClip Lose;//失败的音效
    [SerializeField]
    private AudioClip bigwave;//大波僵尸来袭的音效
    [SerializeField]
    private AudioClip lastwave;//最后一波的音效
    [SerializeField]
    private AudioClip levelchoose;//选中关卡后的音效
    [SerializeField]
    private AudioClip watermelonhit1;//西瓜的音效1
    [SerializeField]
    private AudioClip watermelonhit2;//西瓜的音效2
    [SerializeField]
    private AudioClip xiaopengu;//小跳跳菇的音效
    [SerializeField]
    private AudioClip jianguoqiangbaozha;//坚果的爆炸音效
    [SerializeField]
    private AudioClip wandousheshoushengji;//双发射手豌豆的发芽的升级
    [SerializeField]
    private AudioClip za;//卡槽选中的音效
    [SerializeField]
    private AudioClip potatomine;//土豆雷的发射音效
    [SerializeField]
    private AudioClip Dandagu;//弹弹菇的音效
    public AudioSource touchmubei;//触碰墓碑的音效
    public bool useonce;
    [SerializeField]
    private AudioClip SanyecaoWind;//三叶草的音效
    [SerializeField]
    private AudioClip HuimieguBoom;//灰灭菇爆炸的时候的音效
    [SerializeField]
    private AudioClip CherryBoomClip;//樱桃的爆炸音效
    [SerializeField]
    private AudioClip Woguahumm;//蜗果呜蜗果呜蜗果呜
    [SerializeField]
    private AudioClip Dapengu;//大跳跳菇
    [SerializeField]
    private AudioClip Peahit1;//碰到豌豆的音效1
    [SerializeField]
    private AudioClip Peahit2;//碰到豌豆的音效2
    [SerializeField]
    private AudioClip Firepeahit;//被火推豌豆碰到的音效
    [SerializeField]
    private AudioClip Freezepea;//被冰推豌豆碰到的音效
    [SerializeField]
    private AudioClip Hanbingguza;//寒冰菇放射的音效
    [SerializeField]
    private AudioClip Collectcoin;//收集金币的音效
    [SerializeField]
    private AudioClip CollectDiamend;//收集钻石的音效
    [SerializeField]
    private AudioClip FallDiamend;//钻石掉落的音效
    [SerializeField]
    private AudioClip Bingchecome;//大雪崩冰车出现的音效
    [SerializeField]
    private AudioClip Bingcheboom;//大雪崩冰车爆炸的音效
    [SerializeField]
    private AudioClip ballonboom;//气球的音效
    [SerializeField]
    private AudioClip hittietong1;//碰到铁桶的音效1
    [SerializeField]
    private AudioClip hittietong2;//碰到铁桶的音效2
    [SerializeField]
    private AudioClip zhuangji;//撞球机器人
    [SerializeField]
    private AudioClip chuansong;//传送
    /// <summary>
    /// Registers the instance before the Start methods of objects loaded with it run, so those can
    /// use InstanceYinxiao.
    /// </summary>
    private void Awake()
    {
        InstanceYinxiao = this;
    }
    /// <summary>
    /// 获取一个最小的未使用的AudioSource，存储在minnotusesource中
    /// </summary>
    public void TouchkacaoAudio()
    {
        // Every request method uses this same slot search: it scans indices 0 to 19 for the first
        // slot with no clip. If slots 0 to 4 hold clips and slot 5 is empty, minnotusesource
        // becomes 5. If all twenty hold clips, the loop never breaks and the request reuses slot
        // 0, replacing its clip. The bound is fixed at 20, so the AudioSource array needs at least
        // twenty assigned entries.
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            // A slot counts as free only when its clip is null. Only ResetClip sets it back to
            // null after playback.
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        // This only loads the slot. Update starts it on its next run, once it sees a loaded,
        // unused, silent slot.
        this.AudioSource[this.minnotusesource].volume = 0.3f;
        this.AudioSource[this.minnotusesource].clip = this.touchkacao;
        this.AudioSource[this.minnotusesource].loop = false;
    } 
    /// <summary>
    /// Loads the lose clip at 0.8 volume. Like every request here, it returns before any sound
    /// starts.
    /// </summary>
    public void LoseAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.8f;
        this.AudioSource[this.minnotusesource].clip = this.Lose;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Sun pickup at full volume. Rapid pickups each take their own slot while free slots remain,
    /// so they can overlap.
    /// </summary>
    public void CollectSunAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.collectsun;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Level-selection clip at full volume, loaded through the same first-free-slot search.
    /// </summary>
    public void LevelChooseAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.levelchoose;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Big-wave warning at full volume. It starts only when this component's Update next runs.
    /// </summary>
    public void BigWaveAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.bigwave;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Last-wave clip at full volume, queued the same way as the big-wave warning.
    /// </summary>
    public void LastWaveAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.lastwave;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Eaten clip at a low 0.2 volume, the same level used for the chewing sounds.
    /// </summary>
    public void EatenAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.2f;
        this.AudioSource[this.minnotusesource].clip = this.eaten;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Teleport clip at half volume.
    /// </summary>
    public void ChuansongAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.5f;
        this.AudioSource[this.minnotusesource].clip = this.chuansong;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads the thezombiesarecoming clip at full volume.
    /// </summary>
    public void FirstOneAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.thezombiesarecoming;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Uses the same plantplants clip as PlantplantsAudio, but loads it at full volume instead of
    /// 0.3.
    /// </summary>
    public void ShovelAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.plantplants;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads the sunisnotenough clip at full volume and writes a console log line on each request.
    /// </summary>
    public void SunisnotenoughAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.sunisnotenough;
        Debug.Log("sunisnotenough");
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads the dianjichanzi clip at full volume.
    /// </summary>
    public void TouchchanziAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.dianjichanzi;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads the zhuangji clip at 0.7 volume.
    /// </summary>
    public void ZhuangjiAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.7f;
        this.AudioSource[this.minnotusesource].clip = this.zhuangji;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Picks one of two chewing clips. A Random.Range(0, 1f) value below 0.3 chooses
    /// zombieeatyinxiao1, so roughly three requests in ten use it and the rest use
    /// zombieeatyinxiao2. Both play at 0.2 volume.
    /// </summary>
    public void ZombieeatAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.2f;
        if (Random.Range(0, 1f) < 0.3f)
        {
            this.AudioSource[this.minnotusesource].clip = this.zombieeatyinxiao1;
            this.AudioSource[this.minnotusesource].loop = false;
        }
        else
        {
            this.AudioSource[this.minnotusesource].clip = this.zombieeatyinxiao2;
            this.AudioSource[this.minnotusesource].loop = false;
        }
    }
    /// <summary>
    /// Loads the button clip at full volume and writes a log line on each press.
    /// </summary>
    public void BottonAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.bottonclip;
        Debug.Log("bottonaudio");
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Coin pickup at full volume.
    /// </summary>
    public void CollectcoinAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.Collectcoin;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Diamond pickup at full volume. This is a different clip from the diamond-drop request below.
    /// </summary>
    public void CollectDiamentAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.CollectDiamend;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Diamond-drop clip at full volume.
    /// </summary>
    public void FallDiamentAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1.0f;
        this.AudioSource[this.minnotusesource].clip = this.FallDiamend;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Planting uses the plantplants clip at 0.3 volume, quieter than the shovel request that loads
    /// the same clip.
    /// </summary>
    public void PlantplantsAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.3f;
        this.AudioSource[this.minnotusesource].clip = this.plantplants;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Watering clip at half volume.
    /// </summary>
    public void WaterPlantAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.5f;
        this.AudioSource[this.minnotusesource].clip = this.waterplant;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads readysetplant at full volume.
    /// </summary>
    public void ReadysetPlantAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.readysetplant;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads xiaotuiche at full volume.
    /// </summary>
    public void XiaotuicheAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.xiaotuiche;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads za at full volume.
    /// </summary>
    public void ZaAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.za;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads HuimieguBoom at full volume.
    /// </summary>
    public void HuimieguBomAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.HuimieguBoom;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Hanbingguza at full volume.
    /// </summary>
    public void HanbingguAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.Hanbingguza;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads potatomine at full volume.
    /// </summary>
    public void PotatomineAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.potatomine;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads xiaopengu at 0.3 volume, the same level as the Dapengu request that follows.
    /// </summary>
    public void XiaopenguAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.3f;
        this.AudioSource[this.minnotusesource].clip = this.xiaopengu;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Dapengu at 0.3 volume.
    /// </summary>
    public void DapenguAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.3f;
        this.AudioSource[this.minnotusesource].clip = this.Dapengu;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Bingcheboom at 0.7 volume, the same level as the Bingchecome request.
    /// </summary>
    public void BingcheboomAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.7f;
        this.AudioSource[this.minnotusesource].clip = this.Bingcheboom;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads ballonboom at full volume.
    /// </summary>
    public void BallonboomAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.ballonboom;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Bingchecome at 0.7 volume.
    /// </summary>
    public void BingchecomeAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.7f;
        this.AudioSource[this.minnotusesource].clip = this.Bingchecome;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads jianguoqiangbaozha at 0.7 volume.
    /// </summary>
    public void JianguoqiangboomAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.7f;
        this.AudioSource[this.minnotusesource].clip = this.jianguoqiangbaozha;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads wandousheshoushengji at full volume.
    /// </summary>
    public void WandousheshoushengjiAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.wandousheshoushengji;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads CherryBoomClip at full volume.
    /// </summary>
    public void CherryBoomAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.CherryBoomClip;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Woguahumm at full volume.
    /// </summary>
    public void WoguahummAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.Woguahumm;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads SanyecaoWind at full volume.
    /// </summary>
    public void SanyecaoAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.SanyecaoWind;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Dandagu at full volume.
    /// </summary>
    public void DandaguAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 1f;
        this.AudioSource[this.minnotusesource].clip = this.Dandagu;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Picks hittietong1 or hittietong2 with even odds by testing Random.Range(0f, 1f) against 0.5.
    /// Either plays at 0.3 volume.
    /// </summary>
    public void HittietongAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.3f;
        if (Random.Range(0f, 1f) < 0.5f)
        {
            this.AudioSource[this.minnotusesource].clip = this.hittietong1;
            this.AudioSource[this.minnotusesource].loop = false;
        }
        else
        {
            this.AudioSource[this.minnotusesource].clip = this.hittietong2;
            this.AudioSource[this.minnotusesource].loop = false;
        }
    }
    /// <summary>
    /// Loads Firepeahit at half volume.
    /// </summary>
    public void FirePeahitAudio()
    {
        this.minnotusesource = 0;
        for(int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.5f;
        this.AudioSource[this.minnotusesource].clip = this.Firepeahit;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// Loads Freezepea at half volume, the same level as the fire variant.
    /// </summary>
    public void FreezePeahitAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.5f;
        this.AudioSource[this.minnotusesource].clip = this.Freezepea;
        this.AudioSource[this.minnotusesource].loop = false;
    }
    /// <summary>
    /// The volume is set before the coin flip, so both watermelonhit1 and watermelonhit2 play at
    /// 0.8. Each has about a one-in-two chance.
    /// </summary>
    public void WaterMelonHit1Audio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.8f;
        if (Random.Range(0f, 1f) < 0.5f)
        {
            this.AudioSource[this.minnotusesource].clip = this.watermelonhit1;
            this.AudioSource[this.minnotusesource].loop = false;
        }
        else
        {
            this.AudioSource[this.minnotusesource].clip = this.watermelonhit2;
            this.AudioSource[this.minnotusesource].loop = false;
        }
    }
    /// <summary>
    /// Same 50/50 pick as the watermelon request, here between Peahit1 and Peahit2 at half volume.
    /// </summary>
    public void PeahitAudio()
    {
        this.minnotusesource = 0;
        for (int i = 0; i < 20; i++)
        {
            if (this.AudioSource[i].clip == null)
            {
                this.minnotusesource = i;
                break;
            }
        }
        this.AudioSource[this.minnotusesource].volume = 0.5f;
        if (Random.Range(0f, 1f) < 0.5f)
        {
            this.AudioSource[this.minnotusesource].clip = this.Peahit1;
            this.AudioSource[this.minnotusesource].loop = false;
        }
        else
        {
            this.AudioSource[this.minnotusesource].clip = this.Peahit2;
            this.AudioSource[this.minnotusesource].loop = false;
        }
    }
    //声源数组
    public AudioSource[] AudioSource = new AudioSource[20];//声源组件数组
    /// <summary>
    /// Refreshed every frame from the AudioSource array declared just above. An entry is true when
    /// the matching slot holds a clip and false when it is empty. All three arrays are read by the
    /// same slot index.
    /// </summary>
    public bool[] clipIsNull = new bool[20];
    /// <summary>
    /// True from the moment Update starts a slot until ResetClip empties it. It stops Update from
    /// replaying a clip that has finished but has not yet been cleared.
    /// </summary>
    public bool[] ClipUsed = new bool[20];//当前声源是否已经分配
    /// <summary>
    /// Records that the pool is paused. Pausing and resuming then each happen once per crossing of
    /// the threshold, not on every frame.
    /// </summary>
    public bool ispaused;
    /// <summary>
    /// Works in a fixed order: pause or resume based on timeScale, refresh clipIsNull, then start
    /// newly loaded slots. Starting skips every slot while ispaused is set. A request made during a
    /// pause therefore waits and plays once timeScale rises above 0.3.
    /// </summary>
    void Update()
    {
        // Any timeScale at or below 0.3 counts as paused, not only 0. For example, 0.3 pauses and
        // 0.31 resumes.
        if (Time.timeScale <= 0.3f && !ispaused)
        {
            ispaused = true;
            for (int i = 0; i < AudioSource.Length; i++)
            {
                // Only loaded slots are paused. The resume loop below uses the same test, so empty
                // slots are never touched.
                if (AudioSource[i].clip != null)
                {
                    AudioSource[i].Pause();
                }
            }
        }
        if (Time.timeScale > 0.3f && ispaused)
        {
            ispaused = false;
            for (int i = 0; i < AudioSource.Length; i++)
            {
                if (AudioSource[i].clip != null)
                {
                    AudioSource[i].UnPause();
                }
            }
        }
        for (int i = 0; i < AudioSource.Length; i++)
        {
            if (AudioSource[i].clip == null)
            {
                // An empty slot is recorded as false here and a loaded one as true.
                this.clipIsNull[i] = false;
            }
            else
            {
                this.clipIsNull[i] = true;
            }
        }
        for (int i = 0; i < AudioSource.Length; i++)
        {
            if (AudioSource[i].clip != null)
            {
                // A slot qualifies only when it is loaded, silent, not paused and not yet marked
                // used. This lets each loaded clip start exactly once.
                if (!AudioSource[i].isPlaying && !ispaused && !ClipUsed[i])
                {
                    AudioSource[i].loop = false;
                    // Turning playOnAwake off stops the source from starting by itself when its
                    // object is re-enabled.
                    AudioSource[i].playOnAwake = false;
                    AudioSource[i].Play();
                    ClipUsed[i] = true;
                    // Clip length is in seconds, so a 1.5 s clip schedules ResetClip 1.5 s later.
                    // Invoke counts in scaled time, so a slowed game delays the cleanup as well.
                    float time = AudioSource[i].clip.length;
                    Invoke("ResetClip", time);
                }
            }
            
        }

    }
    /// <summary>
    /// Clears every slot that is marked used and no longer playing, not only the one whose timer
    /// fired, so one call can free several slots. A slot still playing when its timer fires stays
    /// loaded until a later ResetClip call finds it silent.
    /// </summary>
    private void ResetClip()
    {
        for (int i = 0; i < AudioSource.Length; i++)
        {
            if (!AudioSource[i].isPlaying)
            {
                if (AudioSource[i].clip != null && ClipUsed[i])
                {
                    // Setting the clip to null is what makes the slot visible again to the request
                    // methods' search. Resetting ClipUsed lets the next clip loaded there be
                    // played.
                    AudioSource[i].clip = null;
                    ClipUsed[i] = false;
                }
            }
        }
    }
}
