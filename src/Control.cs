using UnityEngine;

/// <summary>
/// The player's plane, "Plane(Clone)"; attackLevel is the HP that each hit of its bullets takes from
/// the boss.
/// </summary>
public class Control : MonoBehaviour {

    public int attackLevel;
}
