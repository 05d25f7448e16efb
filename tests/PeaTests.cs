/*
 * Plants a peashooter in column 1 and a Putong in column 7 of row 2, fires one pea, and checks
 * that it moves right and lowers the zombie's HP by exactly its damage.
 */
using UnityEngine;
using Xunit;

public class PeaTests : LawnTest
{
    [Fact]
    public void PeashooterHitsZombieInItsLane()
    {
        var shooter = Put<wandousheshou>(Level.Peashooter(), 2, Level.Column(1));
        var zombie = Put<Putong>(Level.Zombie(), 2, Level.Column(7));
        EngineLoop.Step();
        float hp = zombie.HPzom;

        shooter.shoottrybullet();
        Assert.True(shooter.thereisazombie);
        shooter.shoottruebullet();
        var pea = Assert.Single(Object.FindObjectsOfType<wandoubullet>());
        float x0 = pea.transform.position.x;
        EngineLoop.Step();
        Assert.True(pea.transform.position.x > x0);
        EngineLoop.Run(1.5f);

        Assert.True(pea.hitzombie);
        // The expected HP is derived from pea.damage, not from a fixed number.
        Assert.Equal(hp - pea.damage, zombie.HPzom);
    }
}
