using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PayoutInfo
{
	public int amount;
    public int ID;
}
