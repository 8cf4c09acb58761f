using UnityEngine;

/// <summary>
/// An NPC's wandering; RendrerPerformanceOptimization switches it on and off, nothing else uses it.
/// </summary>
public class WanderingAI : MonoBehaviour {
}
