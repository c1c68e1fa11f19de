using UnityEngine;

/// <summary>
/// The running score on the object "score"; the enemies read it to scale the gauge gain, buff odds and
/// the boss's HP.
/// </summary>
public class Score : MonoBehaviour {

    public int score_final;
}
