using UnityEngine;

/// <summary>
/// An enemy's hit points, set by EnemySpawner on the prefab before each spawn.
/// </summary>
public class Health : MonoBehaviour
{
    public int health;

    /// <summary>
    /// True once the hit points have run out.
    /// </summary>
    public bool NeedDestroy()
    {
        return health <= 0;
    }
}
