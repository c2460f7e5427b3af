using UnityEngine;

/// <summary>
/// Survives scene loads and mirrors the PlayerPrefs keys Coins, Level, Experience,
/// LastLevelExperience and ExperienceToLevel.
/// </summary>
[System.Serializable]
public class UserData : MonoBehaviour
{
    public TextMesh coinText;
    public TextMesh levelText;
    public TextMesh expText;
    public SpriteRenderer expBar;
    public SpriteRenderer levelCompleteTxt;
    public AudioInfo[] audioInfo;

    [HideInInspector]
    public float coins;
    [HideInInspector]
    public float fluxCoins;
    [HideInInspector]
    public int level;
    [HideInInspector]
    public float experience;
    [HideInInspector]
    public float lastLevelExperience;
    [HideInInspector]
    public float experienceToLevel;
    [HideInInspector]
    public int incrementMuliplier;

    public void  Awake()
    {
        // makes this game object a persistent game object
        DontDestroyOnLoad(gameObject);

        // if this is the first time the player has played, setup their userdata
        if (!PlayerPrefs.HasKey("Coins")) {
            // initializes user data
            PlayerPrefs.SetFloat("Coins", 1000);
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetFloat("Experience", 0);
            PlayerPrefs.SetFloat("LastLevelExperience", 0);
            PlayerPrefs.SetFloat("ExperienceToLevel", 500);
            // Needs an active object named GPS, or Find gives null and this throws.
            GameObject.Find("GPS").SendMessage("UpdateLeaderboardForID", 0);
        }

        // sets info from userdata to local variables
        coins = PlayerPrefs.GetFloat("Coins");
        level = PlayerPrefs.GetInt("Level");
        experience = PlayerPrefs.GetFloat("Experience");
        lastLevelExperience = PlayerPrefs.GetFloat("LastLevelExperience");
        experienceToLevel = PlayerPrefs.GetFloat("ExperienceToLevel");

        // The shown count starts equal to the saved coins, so loading plays no count-up.
        fluxCoins = coins;

        float tempXP = experience - lastLevelExperience;
        float tempPXP = experienceToLevel - lastLevelExperience;
        // Bar width is this level's share of experience times 148.5: 250 of 0..500 gives 74.25.
        // Equal bounds would divide by zero.
        float ratio = (tempXP / tempPXP) * 148.5f;

        Vector3 expBarScale = expBar.transform.localScale;
        expBarScale.x = ratio;
        expBar.transform.localScale = expBarScale;

        UpdateUserInfo();
    }

    public void  Update()
    {
        // if the number in text is lower than the true coins then increment up
        if (fluxCoins < coins) {
            // Moves incrementMuliplier coins per second: speed 5 gives 50, 1 per 0.02 s frame; at
            // 0 it never moves.
            fluxCoins = Mathf.MoveTowards(fluxCoins, coins, incrementMuliplier * Time.deltaTime);
                coinText.text = fluxCoins.ToString("n2");
            
            // if the audio source is not playing then start playing it
            if (!audio.isPlaying) {
                // Selects the first audio clip
                if (audioInfo.Length > 0 && audio.clip != audioInfo[0].audioClip) {
                    // Only the first clip is used, with audioVolume copied as is into volume.
                    audio.clip = audioInfo[0].audioClip;
                    audio.volume = audioInfo[0].audioVolume;
                }
                audio.Play();
            }
        }

        // resets flux coins if flux coins is higher then true coins
        if (fluxCoins > coins)
            fluxCoins = coins;

        // stops the audio loop if flux coins is equal to true coins
        if (fluxCoins == coins && audio.loop)
            audio.loop = false;
    }

    public void AddAllCoins(float amount)
    {
        Debug.Log("coins are here" + amount.ToString());
        AddCoins(amount, false, 0);
    }

    public void AddCoins(float amount, bool increment, int speed)
    {
        // adds coins to user data and updates coin text
        coins += amount;
        incrementMuliplier = speed * 10;
        PlayerPrefs.SetFloat("Coins", coins);
        
        // sets flux coins to true coins unless flux coins needs to increment up slowly, this is 
	    // usually reserves for progressive jackpots or extra large coin drops
        if (!increment)
            fluxCoins = coins;
        
        UpdateUserInfo();
    }

    public void AddExperience(float amount)
    {
        // adds experience to user data and updates user info
        experience += amount;
        // At most one level is gained per call, however large amount is.
        PlayerPrefs.SetFloat("Experience", experience);
        
        // if player has enough experience to level up
        if (experience >= experienceToLevel) {
            // increments up player level
            level++;
            // sets this level required exp
            lastLevelExperience = experienceToLevel;
            // sets next level required exp
            experienceToLevel *= 2;
            // save new variables to user data
            PlayerPrefs.SetInt("Level", level);
            PlayerPrefs.SetFloat("LastLevelExperience", lastLevelExperience);
            // Each next level needs double the total experience: 500, 1000, 2000.
            PlayerPrefs.SetFloat("ExperienceToLevel", experienceToLevel);

            // display new level complete text
            levelCompleteTxt.gameObject.SetActive(true);
            // Called by name after 4 s, so renaming HideLevelCompleteTxt breaks this.
            Invoke("HideLevelCompleteTxt", 4f);
            
            // Odd levels ask for the gameplay ad and even ones for Applovin; the first level-up
            // reaches 2.
            if ((level % 2) == 1)
                GameObject.Find("AdsManager").SendMessage("ShowGameplayAd");
            else
                GameObject.Find("AdsManager").SendMessage("ShowApplovinAd");
        }
        
        UpdateUserInfo();
        
        // calculates the experience ratio for the experience bar
        float tempXpValue = experience - lastLevelExperience;
        float tempUntilXP = experienceToLevel - lastLevelExperience;
        float percentageUntilXP = (tempXpValue / tempUntilXP) * 148.5f;
        
        // changes experience bar to be the ratio
        Vector3 expBarScale = expBar.transform.localScale;
        expBarScale.x = percentageUntilXP;
        expBar.transform.localScale = expBarScale;
    }

    public void UpdateUserInfo()
    {
        // updates user info in lobby
        coinText.text = fluxCoins.ToString("n2");
        levelText.text = level.ToString();
        expText.text = experience.ToString("n0") + " / " + experienceToLevel.ToString("n0");
        // Reports the shown count, which lags coins during a count-up.
        GameObject.Find("GPS").SendMessage("UpdateLeaderboardForID", fluxCoins);
    }

    public void HideLevelCompleteTxt()
    {
        levelCompleteTxt.gameObject.SetActive(false);
    }
}
