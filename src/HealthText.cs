using UnityEngine;

/// <summary>
/// The player's health that the HUD shows; GameManager reads it every frame from the
/// "HealthText(Clone)" object, and 5 or less is a loss.
/// </summary>
public class HealthText : MonoBehaviour {

	public float healthGui = 100;
}
