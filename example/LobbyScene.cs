// the host's part of the lobby: puts in the objects that the Unity scene holds, runs its frames and prints what it shows
using System;
using UnityEngine;

public static class LobbyScene
{
    // textures and sounds are blank placeholders named for their art
    public static Lobby Build()
    {
        // Plain scene objects under these names, so GameObject.Find("AdsManager") and
        // GameObject.Find("GPS") reach them, as the tests do.
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("GPS").AddComponent<GPS>();

        // UserData sits on a prefab kept out of the scene. Only its clone, named
        // "UserData(Clone)", wakes, updates and can be found.
        var prefab = Engine.Prefab("UserData");
        var data = prefab.AddComponent<UserData>();
        // The text meshes and the bar are their own scene objects. Instantiate copies components
        // shallowly, so a clone's UserData points at these same objects.
        data.coinText = new GameObject("CoinText").AddComponent<TextMesh>();
        data.levelText = new GameObject("LevelText").AddComponent<TextMesh>();
        data.expText = new GameObject("ExpText").AddComponent<TextMesh>();
        data.expBar = new GameObject("ExpBar").AddComponent<SpriteRenderer>();
        var levelComplete = new GameObject("LevelComplete") { tag = "LevelCompleteText" };
        levelComplete.SetActive(false);
        data.levelCompleteTxt = levelComplete.AddComponent<SpriteRenderer>();
        data.audioInfo = new[] { new AudioInfo { clipName = "Coins", audioVolume = 80, audioClip = new AudioClip { name = "Coins" } } };
        prefab.AddComponent<AudioSource>().loop = true;

        var lobby = new GameObject("Lobby").AddComponent<Lobby>();
        lobby.userData = prefab;
        lobby.lockTexture = new Texture { name = "Lock" };
        lobby.lockSize = new Vector2(64, 64);
        lobby.lockOffset = new Vector2(68, 68);
        lobby.buttonSize = new Vector2(200, 200);
        lobby.slotData = new[] {
            Game("OceanPrincessSlots Logo", "OceanPrincessSlots"),
            Game("OceanPrincessSlotsii Logo", "OceanPrincessSlotsii"),
            Game("ZombielandSlots Logo", "ZombielandSlots"),
            Game("ComingSoon Logo", "")
        };
        return lobby;
    }

    /// <summary>
    /// GUI.Button and GUI.Label record the texture's name as their content, so the printed menu
    /// shows these logo names.
    /// </summary>
    static LevelInfo Game(string icon, string sceneName)
    {
        return new LevelInfo { Icon = new Texture { name = icon }, sceneName = sceneName };
    }

    public static void Main()
    {
        Build();
        // past Lobby.Start's 0.1 s wait
        for (int i = 0; i < 10; i++)
            Engine.Frame(0.02f);

        Console.WriteLine("menu:");
        // Frame clears GUI.drawn before OnGUI, so this lists only the last frame's drawing, in
        // screen coordinates.
        foreach (var d in GUI.drawn)
            Console.WriteLine("  " + d.kind + " " + d.content + " at (" + d.rect.x + ", " + d.rect.y + ")");
        var data = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
        Console.WriteLine("coins " + data.coinText.text + ", level " + data.levelText.text + ", experience " + data.expText.text);

        // a click in the middle of the first game's button
        var button = GUI.drawn.Find(d => d.kind == "Button").rect;
        // Drawn rects already include group offsets, so this centre is a screen point. Inside
        // OnGUI, Event.mousePosition takes the group offset back off.
        Event.current.mouse = new Vector2(button.x + button.width / 2, button.y + button.height / 2);
        Event.current.click = true;
        // The click holds for this one frame's OnGUI and is cleared at the frame's end.
        Engine.Frame(0.02f);
        Console.WriteLine("scene loaded: " + Application.loadedLevelName);
    }
}
