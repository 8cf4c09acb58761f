using UnityEngine;

/// <summary>
/// NPCDisableEnableInSpecificRange switches it on and off with its trigger; it holds no behaviour.
/// </summary>
public class DeAttachParent : MonoBehaviour {
}
