/*
 * Wraps one bonus scene object, with an opacity value hidden from the inspector.
 */
using UnityEngine;

[System.Serializable]
public class BonusItemInfo {

	public GameObject @object;

    [HideInInspector]
	public float valueOpacity;
}
