/*
 * Tests the screen-level scripts: the start screen and scene switching, the pause menu with its
 * panels and mixers, the two sound singletons, small HUD effects, and the mode that holds card
 * cooldowns at zero until the fight starts. The base is built with true, and most objects come
 * from Make. Objects made inactive are configured first and activated afterwards, so each script
 * wakes with its fields already set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 开始画面与换场景, 暂停菜单, 声音, 界面效果, 坚不可摧模式（issue 5）
public class MenuTests : LawnTest
{
    public MenuTests() : base(true) { }

    /// <summary>
    /// When active is false, Unity delays a component's Awake and OnEnable until SetActive(true),
    /// so tests can assign fields before that startup code runs.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    [Fact]
    public void StartScreenFitsTheCameraAndScenesChange()
    {
        GameObject whole = Make("whole", false);
        GameObject screen = Make("start", false);
        screen.AddComponent<start>().whole = whole;
        Screen.SetResolution(1024, 768, true);
        // The time scale is lowered before activation, which shows that starting the screen resets
        // it to 1.
        Time.timeScale = 0.5f;
        screen.SetActive(true);
        EngineLoop.Step();
        Assert.True(whole.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Rect r = Camera.main.rect;
        // A 4:3 screen inside a 16:9 frame keeps (4/3)/(16/9) = 0.75 of the height, leaving bars
        // of 0.125 above and below.
        Assert.Equal((0f, 0.125f, 1f, 0.75f), (r.x, r.y, r.width, r.height));
        Screen.SetResolution(2560, 1080, true);
        // At 2560 by 1080 the screen is wider than 16:9, so 0.75 of the width is kept with 0.125
        // bars at each side.
        screen.GetComponent<start>().AndFullScreen();
        r = Camera.main.rect;
        Assert.Equal((0.125f, 0f, 0.75f, 1f), (r.x, r.y, r.width, r.height));

        SceneManager.SetFirstScene("Start");
        int loads = 0;
        // Every scene load rebuilds the lawn and is counted. The three loads checked below are
        // LevelChoose, Level1 and the reload of Level1.
        SceneManager.sceneLoaded += s => { loads++; Level.Lawn(); };
        GameObject button = Make("StartGame");
        Level.Body<BoxCollider2D>(button, "Default", 2, 1, false);
        button.AddComponent<StartGame>().nextSceneName = "LevelChoose";
        EngineLoop.Click(button.transform.position);
        Assert.Equal(("LevelChoose", 1), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));
        Assert.Null(GameObject.Find("wholeblock"));

        GameObject chooser = Make("LevelChoose");
        // The levelchoose clip plays at once, but the scene only changes on the next step.
        chooser.AddComponent<LevelChoose>().OnButtonClick("Level1");
        Assert.Contains(SoundYinxiao.InstanceYinxiao.AudioSource, s => s.clip?.name == "levelchoose");
        EngineLoop.Step();
        Assert.Equal(("Level1", 2), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));

        var menu = Make("Menu").AddComponent<Menu>();
        menu.Reload();
        EngineLoop.Step();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Equal(3, loads);
        // Loadmain is expected to go back to LevelChoose, not to the start scene.
        Make("Menu").AddComponent<Menu>().Loadmain();
        EngineLoop.Step();
        Assert.Equal(("LevelChoose", 1), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void PauseMenuStopsTimeAndShowsItsPanels()
    {
        var menu = Make("Menu").AddComponent<Menu>();
        menu.MenuPanal = Make("MenuPanal", false);
        menu.RealoadMenuPlanal = Make("Reload", false);
        menu.MianMenuPanal = Make("Main", false);
        menu.eryepause = Make("eryepause", false);
        menu.YinxiaoMixer = new AudioMixer();
        menu.MusicMixer = new AudioMixer();
        GameObject tipobj = Make("tip", false);
        tipobj.transform.SetParent(menu.MenuPanal.transform);
        tipobj.SetActive(true);
        Text tip = tipobj.AddComponent<Text>();
        // The tip's RandText is given an empty list of texts.
        tipobj.AddComponent<RandText>().texts = new string[0];

        // Opening the menu sets the time scale to 0, so Time.time must not move during a
        // one-second run.
        menu.EnableMenu();
        Assert.True(menu.MenuPanal.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        float t = Time.time;
        EngineLoop.Run(1);
        Assert.Equal(t, Time.time);
        menu.DisableMenu();
        Assert.Equal(1f, Time.timeScale);
        menu.EnableMenu();
        Assert.NotEqual("", tip.text); // 每次打开暂停菜单都换一句
        menu.EryePause();
        Assert.True(menu.eryepause.activeSelf);
        // Closing the second pause also closes the main panel and restores normal speed.
        menu.CloseEryePause();
        Assert.False(menu.eryepause.activeSelf || menu.MenuPanal.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        menu.EnableReload(); menu.EnableMainMenu();
        Assert.True(menu.RealoadMenuPlanal.activeSelf && menu.MianMenuPanal.activeSelf);
        menu.DisableReload(); menu.DisableMainMenu();
        Assert.False(menu.RealoadMenuPlanal.activeSelf || menu.MianMenuPanal.activeSelf);
        // The levels are read back through the mixers' exposed parameters, Yinxiao and Music.
        menu.SetVolumYinxiao(-20); menu.SetVolumMusic(-40);
        Assert.True(menu.YinxiaoMixer.GetFloat("Yinxiao", out float yinxiao) && yinxiao == -20);
        Assert.True(menu.MusicMixer.GetFloat("Music", out float music) && music == -40);
        menu.Sound();
        Assert.True(level.music.bottonSource.isPlaying);

        GameObject pause = Make("PauseErye", false);
        pause.AddComponent<Image>();
        var erye = pause.AddComponent<PauseErye>();
        erye.fufu = new Sprite("fufu"); erye.normol = new Sprite("normol");
        // On activation PauseErye picks one of its two sprites.
        pause.SetActive(true);
        Assert.Contains(pause.GetComponent<Image>().sprite.name, new[] { "fufu", "normol" });

        // The red channel follows speed: 0.5 at half speed and 1 at normal. With isslow set it is
        // 0.5 even at double speed.
        var dark = Make("speed").AddComponent<BottonDark>();
        dark.fsimage = dark.gameObject.AddComponent<Image>();
        Time.timeScale = 0.5f; EngineLoop.Step();
        Assert.Equal(0.5f, dark.fsimage.color.r);
        Time.timeScale = 1; EngineLoop.Step();
        Assert.Equal(1f, dark.fsimage.color.r);
        dark.isslow = true; Time.timeScale = 2; EngineLoop.Step();
        Assert.Equal(0.5f, dark.fsimage.color.r);
    }

    [Fact]
    public void SoundsUseFreeSourcesAndMusicFollowsTime()
    {
        Assert.Same(level.yinxiao, SoundYinxiao.InstanceYinxiao);
        Assert.Same(level.music, SoundMusic.InstanceMusic);
        level.yinxiao.TouchkacaoAudio();
        EngineLoop.Step();
        level.yinxiao.ShovelAudio();
        EngineLoop.Step();
        Assert.True(Playing("touchkacao"));
        Assert.True(Playing("plantplants"));
        // Sounds started in consecutive frames use two separate sources.
        Assert.Equal(2, level.yinxiao.AudioSource.Count(s => s.isPlaying));
        level.yinxiao.CollectSunAudio();
        level.yinxiao.TouchchanziAudio(); // 同一帧的两个声音各用一个声源
        EngineLoop.Step();
        Assert.True(Playing("collectsun") && Playing("dianjichanzi"));

        Assert.Equal("Lookupatthesky", level.music.AudioSource.clip.name); // maincamera 开场时放选卡音乐
        Assert.True(level.music.AudioSource.isPlaying);
        level.music.PlayGrassWalk();
        // Music pauses while the time scale is 0 and resumes once it is back at 1.
        Time.timeScale = 0;
        EngineLoop.Step();
        Assert.False(level.music.AudioSource.isPlaying);
        Time.timeScale = 1;
        EngineLoop.Step();
        Assert.True(level.music.AudioSource.isPlaying);
    }

    [Fact]
    public void HudPanelAndEffectsDoWhatTheirCodeSays()
    {
        var disclaimer = level.wholescp.gameObject.AddComponent<Mianzeshengming>();
        disclaimer.panal = Make("panal", false);
        // The panel stays hidden until Intro runs and is destroyed 10.1 s later.
        EngineLoop.Run(1);
        Assert.False(disclaimer.panal.activeSelf);
        level.Intro();
        Assert.True(disclaimer.panal.activeSelf);
        EngineLoop.Run(10.1f);
        Assert.True(disclaimer.panal == null);

        var once = Make("effect").AddComponent<playonce>();
        once.PlayonceSetFalse();
        Assert.False(once.gameObject.activeSelf);
        once.PlayonceDestroy();
        EngineLoop.Step();
        Assert.True(once == null);

        // One object carries several effect scripts at once. The checks only require the animator
        // speed to fall between 0.8 and 1.2, alpha to settle at 0.3 and the colour to change.
        GameObject lamp = Make("lamp");
        lamp.AddComponent<Animator>();
        lamp.AddComponent<SpriteRenderer>();
        lamp.AddComponent<Changeanimspeed>();
        lamp.AddComponent<Juguangdeng>();
        lamp.AddComponent<Background>();
        lamp.AddComponent<FallMoney>();
        EngineLoop.Step();
        Assert.InRange(lamp.GetComponent<Animator>().speed, 0.8f, 1.2f);
        Color before = lamp.GetComponent<SpriteRenderer>().color;
        EngineLoop.Run(0.5f);
        Color after = lamp.GetComponent<SpriteRenderer>().color;
        Assert.Equal(0.3f, after.a);
        Assert.NotEqual((before.r, before.g, before.b), (after.r, after.g, after.b));
    }

    [Fact]
    public void IndestructibleModeZeroesCooldownsUntilTheBattleStarts()
    {
        GameObject mode = Make("Jianbukecui", false);
        mode.transform.position = new Vector3(45, -45, 0);
        Level.Body<BoxCollider2D>(mode, "Default", 4, 50, true);
        var jb = mode.AddComponent<Jianbukecui>();
        jb.blocks = level.wholescp.blocks.Select(b => b.GetComponent<Blocks>()).ToArray();
        jb.Startgamebutton = Make("Startgamebutton", false);
        jb.Startgamebutton.AddComponent<Jianbukecuibutton>();
        jb.zombiecome = Make("zombiecome");
        mode.SetActive(true);
        // After 0.1 s the nine cards have each been recorded with a 7.5 cooldown, and zombiecome
        // is hidden.
        EngineLoop.Run(0.1f);
        Assert.False(jb.zombiecome.activeSelf);
        Assert.Equal(9, jb.plantsscp.Count(p => p != null)); // 同一帧进来的九张卡各记一个空位
        AllPlants listed = jb.plantsscp.First(p => p != null);
        Assert.Equal(7.5f, jb.plantscd[Array.IndexOf(jb.plantsscp, listed)]);

        // Intro zeroes every recorded card cooldown and every block's lefttime, shows the start
        // button and disables the mode's collider.
        level.Intro();
        Assert.All(jb.plantsscp.Where(p => p != null), p => Assert.Equal(0f, p.CDtime));
        // The card's slot is found by matching its y to a kacaopos entry and is used to check its
        // block below.
        int slot = Array.FindIndex(level.wholescp.kacaopos, p => p.y == listed.transform.position.y);
        Assert.All(jb.blocks, b => Assert.Equal(0f, b.lefttime));
        Assert.True(jb.Startgamebutton.activeSelf);
        Assert.False(mode.GetComponent<BoxCollider2D>().enabled);

        // Destroying the start button begins the fight. Each card and its block get the 7.5
        // cooldown back, and a zombiecome clone is spawned.
        UnityEngine.Object.Destroy(jb.Startgamebutton);
        EngineLoop.Run(0.1f);
        Assert.True(jb.gamestart);
        Assert.Equal(7.5f, listed.CDtime);
        Assert.Equal(7.5f, jb.blocks[slot].lefttime);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "zombiecome(Clone)");
    }
}
