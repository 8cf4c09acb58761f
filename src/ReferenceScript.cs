using UnityEngine;

/// <summary>
/// Sprite references of the HUD; EventHandlerHUD declares a field of it and no member is used.
/// </summary>
public class ReferenceScript : MonoBehaviour {
}
