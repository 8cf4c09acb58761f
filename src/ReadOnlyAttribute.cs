using UnityEngine;

/// <summary>
/// Marks a field shown read-only in the inspector; it changes nothing at run time.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute {}
