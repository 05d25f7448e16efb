/*
 * Builds a Meijunshengzhang prefab that grows meijun clones, wired to a Trymeijun probe. It places
 * one in row 2, with a SunFlower on the next cell to its right, and checks growth only after
 * letsrock starts the round. Once started, clones must appear on the free neighbouring cells and
 * never on the SunFlower's cell.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 霉菌: 只长到空格子上（issue 12）
public class MouldTests : LawnTest
{
    public MouldTests() : base(true) { }

    [Fact]
    public void MouldSpreadsOverEmptyCellsOnly()
    {
        GameObject trying = EngineLoop.Prefab("trymeijun");
        Level.Body<CircleCollider2D>(trying, "Default", 0.3f, 0.3f, true);
        Level.Rigid(trying);
        trying.AddComponent<Trymeijun>().notgrowmeijun = EngineLoop.Prefab("meijun");
        GameObject mouldprefab = EngineLoop.Prefab("Meijunshengzhang");
        var m = mouldprefab.AddComponent<Meijunshengzhang>();
        // Growtime 2 is the wait the later runs are timed against; disappeartime 10 is far beyond
        // any run here, so the source is still there when the clones are counted.
        m.Growtime = 2; m.disappeartime = 10; m.trymeijun = trying;
        m.singles = new[] { Level.Art(mouldprefab, "meijun") };
        Vector3 cell = level.cells[2, 4].transform.position;
        var mould = Put<Meijunshengzhang>(mouldprefab, 2, cell.x);
        Put<SunFlower>(level.sunflower, 2, level.cells[2, 5].transform.position.x);
        EngineLoop.Run(4);
        // Four seconds is two Growtime periods, yet no probe may exist, because letsrock has not
        // been called yet.
        Assert.Empty(All<Trymeijun>()); // 选卡阶段不长
        Assert.InRange(mould.alpha, 0.99f, 1.1f);

        level.wholescp.letsrock();
        // 3.2 s after letsrock is past one Growtime of 2 s and well short of disappeartime, so at
        // least one growth round has happened.
        EngineLoop.Run(3.2f);
        // Spawned clones are found by their instantiated name, so this depends on the "meijun"
        // prefab name given to Trymeijun above.
        Vector2[] grown = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name == "meijun(Clone)").Select(g => (Vector2)g.transform.position).ToArray();
        // 1.29 is the grid step: the SunFlower was planted at cells[2,5], and the next assert
        // expects that cell 1.29 to the right of the source.
        Assert.Contains(new Vector2(cell.x + 1.29f, cell.y + 1.29f), grown);
        Assert.DoesNotContain(new Vector2(cell.x + 1.29f, cell.y), grown); // 那一格种着向日葵
        Assert.Contains(new Vector2(cell.x, cell.y + 1.29f), grown);
    }
}
