/*
 * Links a text mesh to the figure it shows: the line count, the bet, the total bet or the total
 * win.
 */
using UnityEngine;

[System.Serializable]
public class DisplayInfo
{
    public enum FunctionType
    {
        LineCount,
        BetAmount,
        TotalBet,
        TotalWin
    }

    public TextMesh textObject;
    public FunctionType functionType;
}
