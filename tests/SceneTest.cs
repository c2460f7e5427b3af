using UnityEngine;
using Xunit;

// the scene and PlayerPrefs are static: the tests run one at a time, each from an empty scene with nothing saved
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
    public SceneTest()
    {
        Engine.scene.Clear();
        // Emptied so UserData.Awake takes each test as a first run at level 1.
        PlayerPrefs.DeleteAll();
        Application.loadedLevelName = null;
        Event.current.mouse = new Vector2();
    }

    // the lobby scene past Lobby.Start, as the example runs it
    protected static UserData Started()
    {
        LobbyScene.Build();
        // The first frame runs Start to its wait; the second, at 0.4 s, passes it and draws the
        // menu.
        Engine.Frame(0.2f);
        Engine.Frame(0.2f);
        return GameObject.Find("UserData(Clone)").GetComponent<UserData>();
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
