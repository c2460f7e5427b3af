/*
 * Describes one reel symbol: its sprite, its optional animation frames and playback rate, its
 * type, its frequency band and its payout multipliers.
 */
using UnityEngine;

[System.Serializable]
public class IconInfo
{
    public enum Frequency
    {
        MostCommon,
        Common,
        LessCommon,
        Rare
    }

    public enum IconType
    {
        Normal,
        Bonus,
        Scatter,
        Wild
    }

    public string Name;
    public Sprite sprite;
    public Sprite[] spriteAnimation;
    public float animatedFramesPerSecond;
    public IconType iconType;
    public Frequency frequency;

    /// <summary>
    /// Multipliers for a match of two, three, four or five of this symbol. Each is limited in the
    /// inspector by its own range.
    /// </summary>
    [Range(0f, 5f)]
    public float xTwo;

    [Range(0f, 50f)]
    public float xThree;

    [Range(0f, 250f)]
    public float xFour;

    [Range(0f, 1000f)]
    public float xFive;
}
