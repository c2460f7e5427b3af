/*
 * Shows the slot selection lobby and makes sure a persistent user data object exists. Start
 * requests an ad, waits briefly, then either reuses an existing user data clone or creates one
 * from the prefab. Each OnGUI pass draws a centred row of slot buttons. A slot opens its scene
 * only when the saved level has reached that slot's unlock threshold; otherwise a lock icon is
 * shown, and hovering over it shows the level required.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[ExecuteInEditMode]
public class Lobby : MonoBehaviour
{
    public GUISkin menuSkin;
    public GameObject userData;
    public LevelInfo[] slotData;
    public Vector2 buttonSize;
    public Texture lockTexture;
    public Vector2 lockSize;
    public Vector2 lockOffset;
    public GUIStyle guiStyle;

    private int menuNumber;
    private float pageOffset;
    private float pageNumber;

    private IEnumerator Start()
    {
        GameObject data = null;

        GameObject.Find("AdsManager").SendMessage("ShowGameplayAd");
        yield return new WaitForSeconds(0.1f);


        // If a clone already exists, user data has carried over from an earlier scene. Only the
        // level complete text is hidden, and no second copy is created.
        if (GameObject.Find("UserData(Clone)")) {
            data = GameObject.Find("UserData(Clone)");
            GameObject levelCompleteText = GameObject.FindGameObjectWithTag("LevelCompleteText");
            if (levelCompleteText != null)
                levelCompleteText.SetActive(false);
        }

        if (data == null)
            Instantiate(userData, transform.position, transform.rotation);
    }

    public void OnGUI()
    {
        GUI.skin = menuSkin;
        if (slotData.Length > 0) {
            // amount of slots * width of each + 30 for 10 pixels of space between each
            float slotPanelWidth = (4 * buttonSize.x) + 30;
            // The panel is as wide as four buttons plus spacing, centred horizontally, with its
            // top at the middle of the screen. For example, a button width of 100 gives a
            // 430-pixel panel.
            GUI.BeginGroup(new Rect(
                Screen.width / 2 - slotPanelWidth / 2,
                Screen.height / 2,
                slotPanelWidth, buttonSize.y + 10), string.Empty, "Box");
            for (int i = 0; i < slotData.Length; i++) {
                // Buttons are spaced 5 pixels apart after a 5-pixel margin. With a width of 100,
                // button 2 starts at 215.
                Vector2 buttonPosition = new Vector2(buttonSize.x * i + 5 + i * 5, 5);
                // This is the horizontal offset for the current page. When pageNumber is 0 the
                // offset is 0 and the buttons do not shift.
                float screenPosition = slotPanelWidth * pageNumber - pageNumber * 5;
                Rect btnRect = new Rect(buttonPosition.x - screenPosition, buttonPosition.y, buttonSize.x, buttonSize.y);

                if (slotData[i].Icon) {
                    // The button is drawn before the checks, so it always appears. A click loads
                    // the scene only if the saved Level is at least 7i+1 (1, 8, 15 and so on) and
                    // the icon is not the coming soon placeholder.
                    if (GUI.Button(btnRect, slotData[i].Icon)
                        && (7 * i + 1 <= PlayerPrefs.GetInt("Level"))
                        && slotData[i].Icon.name != "ComingSoon Logo")
                        Application.LoadLevel(slotData[i].sceneName);

                    if (7 * i + 1 > PlayerPrefs.GetInt("Level")
                        && slotData[i].Icon.name != "ComingSoon Logo") {
                        GUI.Label(new Rect(
                            buttonPosition.x - screenPosition + lockOffset.x, 
                            buttonPosition.y + lockOffset.y, lockSize.x, lockSize.y),
                            lockTexture);
						if (btnRect.Contains(Event.current.mousePosition)) {
							int requiredLevel = 7 * i + 1;
							// While the pointer is over a locked slot, the public guiStyle is
							// replaced every frame with a red 50-point style for the level hint.
							guiStyle = new GUIStyle();
							guiStyle.fontSize = 50;
							guiStyle.normal.textColor = Color.red;
							GUI.Label(new Rect(buttonPosition.x + 100,buttonPosition.y, buttonSize.x,buttonSize.y / 2), "Level " + requiredLevel, guiStyle);
						}
					}
                }
            }
            GUI.EndGroup();
        }
    }
}
