using UnityEngine;

[System.Serializable]
public class SlotInfo
{
	/// <summary>
	/// The id of the slot which belongs to a certain icon category from the "IconInfo" component.
	/// </summary>
	public int ID;
	/// <summary>
	/// The sprite for the slot.
	/// </summary>
	public GameObject sprite;
	/// <summary>
	/// The size of the slot.
	/// </summary>
	public Vector2 size;
	/// <summary>
	/// If the slot is animated.
	/// </summary>
	public bool canAnimate;
	/// <summary>
	/// If the slot is animating.
	/// </summary>
	public bool animating;
}
