using UnityEngine;

// Shared Enums and struct for player
namespace InfiniteRunner.Player
{
    public enum AttackType
    {
        None,
        Fixed,
        Projectile,
    }

    // Forward and Horizontal movement slot position
    public enum SlotPosition
    {
        Left = -1,
        Center = 0,
        Right = 1,
    }
}
