using UnityEngine;

/// <summary>
/// The special-attack gauge on the object "value"; every kill raises currentValue.
/// </summary>
public class FinalKill : MonoBehaviour {

    public float currentValue;
}
