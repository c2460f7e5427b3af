/*
 * Links a button sprite to the game action it triggers. The action is one of a fixed set, such as
 * spinning, changing the lines or bet, or opening the lobby.
 */
using UnityEngine;

[System.Serializable]
public class ButtonInfo
{
    
    public enum FunctionType
    {
        Spin,
        DecreaseLines,
        IncreaseLines,
        DecreaseBet,
        IncreaseBet,
        PayTable,
        MaxBet,
        Settings,
        Lobby
    }

    public GameObject sprite;
    public FunctionType functionType;
}
