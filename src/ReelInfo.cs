using UnityEngine;

/// <summary>
/// Serializable so a component can hold and save these as a field.
/// </summary>
[System.Serializable]
public class ReelInfo
{
    /// <summary>
	/// The reel this information applies to
	/// </summary>
    public GameObject reel;
    /// <summary>
	/// The order of slots in the reel
    /// </summary>
    public SlotInfo[] slotOrder;
    /// <summary>
	/// Determines if the reel is currently spinning, or will spin
	/// </summary>
    public bool spinning;
    /// <summary>
	/// the final stopping position of the reel
    /// </summary>
	[HideInInspector]
    public float targetPosition;
}
