using UnityEngine;

/// <summary>
/// The action that sends a reused obstacle on its way again; its own Update moves it.
/// </summary>
public class tween_position : PC_ActionScheduled {
}
