/*
 * Drives a full level through its opening, card choice, planting, cooldown, cost, shovel, sun,
 * golden leaf tiles, coins and sun-making plants. Most tests call level.Intro to get straight to
 * play. They plant through level.Plant or simulated mouse moves and clicks, then step the loop.
 * Cards are plant objects too, since CardAt finds them on the plants layer, so plant counts keep
 * only objects left of x 30.
 */
using UnityEngine;
using Xunit;

// 开场与选卡, 种植物, 铲子, 阳光（issue 3）
public class LevelTests : LawnTest
{
    public LevelTests() : base(true) { }

    /// <summary>
    /// Finds the first plants-layer collider within 2.4 units of the card slot; the result is null
    /// when the slot is empty.
    /// </summary>
    GameObject CardAt(int slot) => Physics2D.OverlapCircle(level.wholescp.kacaopos[slot], 2.4f, Level.Mask("plants"))?.gameObject;

    [Fact]
    public void IntroChoosesCardsAndStartsTheGame()
    {
        // Waits up to 10 seconds for the opening camera move to finish.
        Assert.True(Level.Until(() => level.cameraScript.finishmovecamera, 10));
        Assert.True(level.cameraScript.transform.position.x > 0.35f);
        Assert.True(level.cameraScript.chooseplants.activeSelf);

        level.wholescp.Touchkacao(3);
        EngineLoop.Run(0.04f);
        Assert.Null(CardAt(3));
        // Touching card 3 should empty its slot, and minFalseIndex should then point at that first
        // free slot.
        Assert.Equal(3, level.wholescp.minFalseIndex);
        // While a slot is free, letsrock should keep card choice open; it only ends the choosing
        // once canstart is true.
        level.wholescp.letsrock();
        Assert.True(level.wholescp.choosetime);

        EngineLoop.Click(level.nonbots[1].transform.position);
        Assert.Equal("wandousheshou", CardAt(3).GetComponent<AllPlants>().name.Replace("(Clone)", ""));
        Assert.True(level.wholescp.canstart);
        level.wholescp.letsrock();
        Assert.False(level.wholescp.choosetime);

        // Waits up to 15 seconds for the game to start after the cards are chosen.
        Assert.True(Level.Until(() => level.wholescp.gamestart, 15));
        Assert.True(level.cameraScript.readysetplant.activeSelf);
        Assert.True(level.wholescp.wholeblock.activeSelf);
        Assert.True(level.cameraScript.transform.position.x <= level.cameraScript.leftmax);
    }

    [Fact]
    public void ChosenCardIsPlantedPaidForAndCooledDown()
    {
        level.Intro();
        level.wholescp.Touchkacao(0);
        Vector2 cell = level.cells[1, 3].transform.position;
        // Moving the mouse over the cell should snap the placement ghost to the cell's centre
        // before the click.
        EngineLoop.SetMouse(Camera.main.WorldToScreenPoint(cell));
        EngineLoop.Step();
        Assert.Equal(cell, (Vector2)level.ghost.transform.position);
        EngineLoop.Click(cell);

        SunFlower planted = Assert.Single(All<SunFlower>(), p => p.transform.position.x < 30);
        Assert.Equal(cell.x, planted.transform.position.x, 3);
        // The card's cost takes all the sun the level starts with, and its block stays shown until
        // CDtime has passed.
        Assert.Equal(0, level.sun.sunnumerhere);
        Assert.False(level.wholescp.haschoosenoneplant);
        Assert.True(level.wholescp.blocks[0].activeInHierarchy);
        Assert.True(Playing("plantplants"));
        EngineLoop.Run(planted.CDtime + 0.1f);
        Assert.False(level.wholescp.blocks[0].activeSelf);

        // 同一格不能再种
        level.sun.sunnumerhere = 100;
        // Planting on the already used cell must neither add a plant nor take the 100 sun.
        level.Plant(2, 1, 3);
        Assert.Single(All<SunFlower>(), p => p.transform.position.x < 30);
        Assert.Equal(100, level.sun.sunnumerhere);
    }

    [Fact]
    public void TooDearCardIsRefusedAndRightClickCancels()
    {
        level.Intro();
        // Card 1 costs more than the sun on hand, so it is not chosen and the sunisnotenough sound
        // plays.
        level.wholescp.Touchkacao(1);
        Assert.False(level.wholescp.haschoosenoneplant);
        EngineLoop.Step();
        Assert.True(Playing("sunisnotenough"));
        level.Plant(1, 0, 0);
        Assert.DoesNotContain(All<wandousheshou>(), p => p.transform.position.x < 30);

        level.wholescp.Touchkacao(0);
        Assert.True(level.wholescp.haschoosenoneplant);
        // Holding the right button for one step cancels the choice and parks the ghost at x -40.
        EngineLoop.SetMouseButton(1, true);
        EngineLoop.Step();
        EngineLoop.SetMouseButton(1, false);
        Assert.False(level.wholescp.haschoosenoneplant);
        Assert.Null(level.wholescp.choosenplant);
        Assert.Equal(-40f, level.ghost.transform.position.x);
    }

    [Fact]
    public void ShovelRemovesThePlantAndFreesTheCell()
    {
        level.Intro();
        level.Plant(0, 2, 2);
        EngineLoop.Step();
        Assert.True(level.cells[2, 2].therehasbeenplants);

        // touchkacao10 picks the shovel. Clicking an empty cell should spawn no Shovel; clicking
        // the planted cell spawns one, and its createdamage removes the plant.
        level.wholescp.touchkacao10();
        EngineLoop.Click(level.cells[2, 4].transform.position); // 空格子铲不了
        Assert.DoesNotContain(All<Shovel>(), s => s.transform.position.x < 30);
        EngineLoop.Click(level.cells[2, 2].transform.position);
        Shovel shovel = Assert.Single(All<Shovel>(), s => s.transform.position.x < 30);
        shovel.createdamage();
        EngineLoop.Run(0.1f);

        Assert.DoesNotContain(All<SunFlower>(), p => p.transform.position.x < 30);
        Assert.False(level.cells[2, 2].therehasbeenplants);
    }

    [Fact]
    public void CollectedSunAddsUpAndPaysForADearCard()
    {
        level.Intro();
        level.Plant(0, 2, 0);
        SunFlower sunflower = Assert.Single(All<SunFlower>(), p => p.transform.position.x < 30);
        // Two drops collected by click add up to 50 in all three sun counters, which is 25 each.
        sunflower.CreateSunshine();
        sunflower.CreateSunshine();
        EngineLoop.Step();
        Yangguang[] drops = All<Yangguang>();
        Assert.Equal(2, drops.Length);
        foreach (Yangguang drop in drops) EngineLoop.Click(drop.transform.position);

        Assert.Empty(All<Yangguang>());
        Assert.Equal(50, level.sun.sunnumerhere);
        Assert.Equal(50, level.sun.wholecollectsunnumber);
        Assert.Equal(50, level.wholescp.wholesunnumber);
        Assert.NotNull(level.yinxiao.AudioSource[0].clip);

        // Topping up to 100 sun lets card 1 be chosen, although it was refused at 0 sun.
        level.sun.sunnumerhere += 50;
        EngineLoop.Step();
        level.wholescp.Touchkacao(1);
        Assert.True(level.wholescp.haschoosenoneplant);
    }

    static GameObject Tile(GameObject sun, bool isone)
    {
        GameObject go = EngineLoop.Prefab("dizhuan");
        Level.Art(go, "dizhuan");
        Level.Body<BoxCollider2D>(go, "Dizhuan", 1f, 1f, true);
        var tile = go.AddComponent<Huangjinyedizhuan>();
        // isone and istwo are always opposite, so each tile is exactly one of the two kinds.
        tile.sun = sun; tile.isone = isone; tile.istwo = !isone; tile.plants = Level.Mask("plants");
        return go;
    }

    [Fact]
    public void GoldenLeafTileMakesSunForThePlantOnIt()
    {
        level.Intro();
        var leaf = Level.Plant<Huangjinye>("huangjinye", 25, 300, 7.5f);
        leaf.spr = Level.Art(Level.Child(leaf.gameObject, "spr"), "leaf");
        leaf.isone = true;
        leaf.dizhuan1 = Tile(level.sunprefab, true);
        leaf.dizhuan2 = Tile(level.sunprefab, false);
        Vector2 cell = level.cells[2, 4].transform.position;
        Huangjinye placed = Put<Huangjinye>(leaf.gameObject, 2, cell.x);
        EngineLoop.Step();
        // Createzhuan plus 1.1 seconds should leave one tile. The leftover drops are destroyed so
        // the later counts start from none.
        placed.Createzhuan();
        EngineLoop.Run(1.1f);
        Huangjinyedizhuan tile = Assert.Single(All<Huangjinyedizhuan>());
        Assert.False(level.cells[2, 4].therehasbeenplants); // 叶子的碰撞体关了, 格子还能种
        foreach (Yangguang drop in All<Yangguang>()) Object.Destroy(drop.gameObject);

        level.sun.sunnumerhere = 100;
        EngineLoop.Step();
        level.Plant(1, 2, 4);
        Assert.Single(All<Yangguang>()); // 种上去返还一颗阳光
        Assert.Equal(23, tile.needsuntime); // 25 - 100 / 40
        // After 23.2 seconds, just past needsuntime, the tile should have made its second sun.
        EngineLoop.Run(23.2f);
        Assert.Equal(2, All<Yangguang>().Length);
    }

    [Fact]
    public void CoinIsCollectedWhenTheMousePassesOverIt()
    {
        GameObject prefab = EngineLoop.Prefab("jinbi");
        Level.Rigid(prefab);
        Level.Body<BoxCollider2D>(prefab, "Default", 0.5f, 0.5f, true);
        prefab.AddComponent<JinbiYinbi>();
        JinbiYinbi coin = Put<JinbiYinbi>(prefab, 1, 0);
        // Half a second without the mouse nearby leaves the coin uncollected; hovering over it for
        // two steps collects it.
        EngineLoop.Run(0.5f);
        Assert.False(coin.becolledted);

        EngineLoop.SetMouse(Camera.main.WorldToScreenPoint(coin.transform.position));
        EngineLoop.Step();
        EngineLoop.Step();
        Assert.True(coin.becolledted);
        Assert.True(Playing("Collectcoin"));
    }

    [Fact]
    public void SunPlantsDropSunOnlyOnceTheGameHasStarted()
    {
        var flower = Put<SunFlower>(level.sunflower, 2, level.cells[2, 0].transform.position.x);
        var shroom = Level.Plant<Yangguanggu>("Yangguanggu", 25, 300, 7.5f);
        // The shroom grows after 1 second, and its mintime then drops from 30 to 26.
        shroom.sunprefab = level.sunprefab; shroom.growuptime = 1; shroom.isone = true; shroom.mintime = 30; shroom.maxtime = 30;
        shroom.yangguanggu = shroom.GetComponent<SpriteRenderer>();
        shroom.smallcoll = shroom.GetComponent<BoxCollider2D>();
        shroom.bigcoll = shroom.gameObject.AddComponent<BoxCollider2D>(); shroom.bigcoll.enabled = false;
        var s = Put<Yangguanggu>(shroom.gameObject, 1, level.cells[1, 0].transform.position.x);
        EngineLoop.Step();
        // Before the game starts, twelve rounds of randocreatsun must not set the create flag.
        for (int i = 0; i < 12; i++) { flower.randocreatsun(); s.randocreatsun(); }
        Assert.False(flower.GetComponent<Animator>().GetBool("create")); // 还没开始: 不掉阳光
        EngineLoop.Run(1);
        Assert.True(s.bigcoll.enabled && !s.smallcoll.enabled); // 阳光菇长大
        Assert.Equal(26f, s.mintime);

        // Intro starts the game, after which 40 rounds are expected to set create on both plants.
        level.Intro();
        for (int i = 0; i < 40; i++) { flower.randocreatsun(); s.randocreatsun(); }
        Assert.True(flower.GetComponent<Animator>().GetBool("create"));
        Assert.True(s.GetComponent<Animator>().GetBool("create"));
        s.CreateSunshine();
        flower.stopcreate();
        // stopcreate should reset the flower's counter i to 0.
        Assert.Equal(0, flower.i);

        var bud = Level.Plant<Yangguangbeilei>("Yangguangbeilei", 125, 300, 7.5f);
        // Three suns at 0.5-second gaps mean two exist after 0.6 seconds and three after 1.1; the
        // SendMessage call to sunflowertry adds a fourth.
        bud.Sun = level.sunprefab; bud.yangguangbeileisunnumbers = 3; bud.sunpertime = 0.5f;
        bud.sunpoint = Level.Child(bud.gameObject, "sunpoint", 0, 0.3f).transform;
        var b = Put<Yangguangbeilei>(bud.gameObject, 3, level.cells[3, 0].transform.position.x);
        var trying = new GameObject("sunflowertry").AddComponent<sunflowertry>();
        trying.sunprefab = level.sunprefab; trying.thissunflower = b.transform;
        EngineLoop.Step();
        int before = All<Yangguang>().Length;
        b.StartCreate();
        EngineLoop.Run(0.6f);
        Assert.Equal(before + 2, All<Yangguang>().Length); // 一颗接一颗
        EngineLoop.Run(0.5f);
        Assert.Equal(before + 3, All<Yangguang>().Length);
        trying.SendMessage("CreateSunshine");
        Assert.Equal(before + 4, All<Yangguang>().Length);
    }
}
