/*
 * Gives the row (top, middle or bottom) that a pay line crosses on each of the five reels.
 */
using UnityEngine;

[System.Serializable]
public class LineNumbersInfo
{
    public enum slot
    {
        Top,
        Middle,
        Bottom
    }

    public slot firstReel;
    public slot secondReel;
    public slot thirdReel;
    public slot forthReel;
    public slot fifthReel;
}
