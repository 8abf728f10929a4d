using UnityEngine;

/// <summary>
/// Marks a Game Over button; GameOverScript turns it off while the rate-us dialog is up.
/// </summary>
public class BtnScript : MonoBehaviour {
}
