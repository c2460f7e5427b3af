// stand-in for the ads manager's scene component: no ad network here, it records the ads asked for
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public List<string> shown = new List<string>();

    public void ShowGameplayAd()
    {
        shown.Add("Gameplay");
    }

    public void ShowApplovinAd()
    {
        shown.Add("Applovin");
    }
}
