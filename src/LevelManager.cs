using UnityEngine;

/// <summary>
/// What the level scripts share with the enemies and spawners: the enemies still alive and the money
/// the dead ones dropped.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public int maxEnemyOnLevel;
    public int currentMoneyHave;
}
