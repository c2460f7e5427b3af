using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class BonusObjectValue : MonoBehaviour {

	public float Value;
	public bool displayValue;
}
