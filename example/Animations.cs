// 主机的一部分: 动画片段不在仓库里, 这里在动画会调用的时刻调用它们的动画事件
// （豌豆射手的试射和真射, 豌豆打中后回池, 僵尸的啃咬, 僵尸死亡动画结束时的 Disappear）。
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pole vaulter. After the base update, its first plant contact while alive uses up the pole. It
/// starts the jump animation, moves left past the plant unless hithigh is set, and then walks at
/// walkspeed.
/// </summary>
public static class Animations
{
    /// <summary>
    /// Zombies already sent to Disappear, so a dead zombie still present on later ticks is not made
    /// to disappear again.
    /// </summary>
    static readonly HashSet<AllZombies> gone = new HashSet<AllZombies>();

    /// <summary>跑 seconds 秒, 每秒一次射击与啃咬</summary>
    public static void Play(float seconds)
    {
        int frames = (int)(seconds / 0.02f);
        for (int f = 0; f < frames; f++)
        {
            EngineLoop.Step();
            foreach (wandoubullet pea in Object.FindObjectsOfType<wandoubullet>())
                if (pea.hitzombie && pea.pool != null) pea.Returnpool();
            // With 0.02 s frames, the shoot and bite tick lands on every 50th global frame, once
            // per second of game time; Play(1) runs 50 frames.
            if (EngineLoop.FrameCount % 50 != 0) continue;
            foreach (wandousheshou shooter in Object.FindObjectsOfType<wandousheshou>())
            {
                if (shooter.transform.position.x > 30) continue;
                shooter.shoottrybullet();
                // The probe shot fires on every tick; the real pea fires only when the shooter
                // reports a zombie.
                if (shooter.thereisazombie) shooter.shoottruebullet();
            }
            foreach (AllZombies zombie in Object.FindObjectsOfType<AllZombies>())
            {
                if (zombie.HPzom <= 0 && gone.Add(zombie)) zombie.Disappear();
                else if (zombie.thereisplants && zombie.HPzom > 0) zombie.CreateZombieeat();
            }
        }
    }
}
