/*
 * Adds nothing to AllZombies and runs the inherited zombie behaviour as is.
 */
using UnityEngine;

public class EmptyZombie : AllZombies//僵尸脚本
{
}
