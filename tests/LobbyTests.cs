/*
 * Tests the lobby built by LobbyScene. They check the ad request and the single UserData clone
 * made after Start, and Start hiding the level-complete text when a UserData already exists. They
 * also check the menu's buttons, lock icons and clicks, read back from GUI.drawn. The helpers find
 * buttons by their drawn rectangles and press a game by putting the mouse one unit inside its
 * top-left corner for one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests : SceneTest
{
    [Fact]
    public void StartAsksForTheAdThenMakesOneUserData()
    {
        LobbyScene.Build();
        // At 0.05 s the ad has been asked for, but Lobby.Start's 0.1 s wait has not passed. The
        // two frames after it bring Time.time to 0.25 s.
        Engine.Frame(0.05f);
        Assert.Equal(new[] { "Gameplay" }, Find<AdsManager>("AdsManager").shown);
        Assert.Null(GameObject.Find("UserData(Clone)"));
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Single(Engine.scene, g => g.name == "UserData(Clone)");
    }

    [Fact]
    public void StartWithUserDataHidesLevelCompleteTextAndMakesNone()
    {
        var lobby = LobbyScene.Build();
        Object.Instantiate(lobby.userData, new Vector3(), new Quaternion());
        var levelComplete = GameObject.Find("UserData(Clone)").GetComponent<UserData>().levelCompleteTxt.gameObject;
        levelComplete.SetActive(true);
        Engine.Frame(0.2f);
        Engine.Frame(0.2f);
        Assert.False(levelComplete.activeSelf);
        Assert.Single(Engine.scene, g => g.name == "UserData(Clone)");
    }

    static Rect[] Buttons()
    {
        return GUI.drawn.Where(d => d.kind == "Button").Select(d => d.rect).ToArray();
    }

    static bool Locked(int game)
    {
        // A game counts as locked when a Lock label's top-left corner falls inside that game's
        // button. Both are in screen coordinates.
        return GUI.drawn.Any(d => d.content == "Lock" && Buttons()[game].Contains(new Vector2(d.rect.x, d.rect.y)));
    }

    static void Frame(int game, bool click)
    {
        var button = Buttons()[game];
        Event.current.mouse = new Vector2(button.x + 1, button.y + 1);
        Event.current.click = click;
        Engine.Frame(0.02f);
    }

    [Fact]
    public void MenuOpensGamesByLevel()
    {
        Started();
        Assert.Equal(4, Buttons().Length);
        Assert.Equal(new[] { false, true, true, false }, Enumerable.Range(0, 4).Select(Locked));
        Assert.DoesNotContain(GUI.drawn, d => d.content == "Level 8");
        // Hovering over locked game 1 without a click is expected to draw its "Level 8" text.
        Frame(1, false);
        Assert.Contains(GUI.drawn, d => d.content == "Level 8");

        // Clicks on locked game 1 and on the last game are expected to load no scene.
        Frame(1, true);
        Frame(3, true);
        Assert.Null(Application.loadedLevelName);
        Frame(0, true);
        Assert.Equal("OceanPrincessSlots", Application.loadedLevelName);
    }
}
