using UnityEngine;

/// <summary>
/// Simple example script of how a button can be used to show something.
/// Attach this script to a collider (also needed for events to work) of any kind next to a widget with a panel above it.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
    /// <summary>
    /// Object to be activated when the trigger happens. Be sure to include a collider if you want it to be clickable!
    /// </summary>

    public GameObject target;

    /// <summary>
    /// Should an on/off state be preserved?
    /// </summary>

    public bool state = true;

    /// <summary>
    /// Sets the target to the same state on every click. It does not toggle unless state is changed
    /// elsewhere.
    /// </summary>
    void OnClick ()
	{
		if (target != null)
			NGUITools.SetActive(target, state);
	}
}
