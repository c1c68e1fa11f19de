using UnityEngine;

/// <summary>
/// Counts what the enemies on screen cost, on the object "EnemyManager": each enemy hands its AP, and
/// a boss its bossNum, back when it is killed or leaves.
/// </summary>
public class EnemyManager : MonoBehaviour {

    public float currentAP;
    public int bossNum;
}
