/*
 * Declares coin, object and platform slope enums; ObjectType ends with a Last member.
 */
using UnityEngine;

// Shared Enums
namespace InfiniteRunner.InfiniteObjects
{
    public enum CoinType
    {
        Primary,
        Secondary,
    }

    public enum ObjectType
    {
        Platform,
        Scene,
        Obstacle,
        PowerUp,
        Coin,
        Last,
    }

    public enum PlatformSlope
    {
        None,
        Up,
        Down,
    }
}
