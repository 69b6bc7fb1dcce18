/*
 * Fills a score screen with the saved scores of levels 1 to 12 and the coin balance. Any missing
 * "LevelN" key is created with 0, so later reads find it. The balance is raised to a floor of 100
 * coins per open level and then written back, and the label shows the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scorecard : MonoBehaviour
{
    /// <summary>
    /// One Text per level score in level order, plus the coin label.
    /// </summary>
    public Text level1score, level2score, level3score, level4score, level5score, level6score, level7score, level8score, level9score, level10score, level11score, level12score, currency;
    void Start()
    {
        // score is reused for each level in turn.
        int score = 0;
        int coinfloor=0;
        // With openlevel 5 the floor is 500; with no saved openlevel it stays 0.
        if (PlayerPrefs.HasKey("openlevel"))
        {
            coinfloor = PlayerPrefs.GetInt("openlevel");
            coinfloor = coinfloor * 100;
        }

        // Each level follows this same pattern: a missing key is shown as 0 and saved as 0, while
        // an existing one is read and shown as is.
        if (!PlayerPrefs.HasKey("Level1"))
        {
            level1score.text = "0";
            PlayerPrefs.SetInt("Level1", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level1");
            level1score.text = score + "";
        }

        if (!PlayerPrefs.HasKey("Level2"))
        {
            level2score.text = "0";
            PlayerPrefs.SetInt("Level2", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level2");
            level2score.text = score + "";
        }

        if (!PlayerPrefs.HasKey("Level3"))
        {
            level3score.text = "0";
            PlayerPrefs.SetInt("Level3", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level3");
            level3score.text = score + "";
        }

        if (!PlayerPrefs.HasKey("Level4"))
        {
            level4score.text = "0";
            PlayerPrefs.SetInt("Level4", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level4");
            level4score.text = score + "";
        } 

        if (!PlayerPrefs.HasKey("Level5"))
        {
            level5score.text = "0";
            PlayerPrefs.SetInt("Level5", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level5");
            level5score.text = score + "";
        } 

        if (!PlayerPrefs.HasKey("Level6"))
        {
            level6score.text = "0";
            PlayerPrefs.SetInt("Level6", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level6");
            level6score.text = score + "";
        } 

        if (!PlayerPrefs.HasKey("Level7"))
        {
            level7score.text = "0";
            PlayerPrefs.SetInt("Level7", 0);
        }
        else
        {
            score = PlayerPrefs.GetInt("Level7");
            level7score.text =score+"";
        }

        if (!PlayerPrefs.HasKey("Level8"))
        {
            PlayerPrefs.SetInt("Level8", 0);
            level8score.text =   "0";
        }
        else
        {
            score = PlayerPrefs.GetInt("Level8");
            level8score.text = score + "";
        } 

        if (!PlayerPrefs.HasKey("Level9"))
        {
            PlayerPrefs.SetInt("Level9", 0);
            level9score.text = "0";
        }
        else
        {
            score = PlayerPrefs.GetInt("Level9");
            level9score.text = score + "";
        } 

        if (!PlayerPrefs.HasKey("Level10"))
        {
            PlayerPrefs.SetInt("Level10", 0);
            level10score.text = "0";
        }
        else
        {
            score = PlayerPrefs.GetInt("Level10");
            level10score.text =  score + "";
        } 

        if (!PlayerPrefs.HasKey("Level11"))
        {
            PlayerPrefs.SetInt("Level11", 0);
            level11score.text = "0";
        }
        else
        {
            score = PlayerPrefs.GetInt("Level11");
            level11score.text =  score + "";
        }

        if (!PlayerPrefs.HasKey("Level12"))
        {
            PlayerPrefs.SetInt("Level12", 0);
            level12score.text = "0";
        }
        else
        {
            score = PlayerPrefs.GetInt("Level12");
            level12score.text = score+"";
        }

        // A missing balance starts at the floor.
        if (!PlayerPrefs.HasKey("Currency"))
        {
            currency.text = coinfloor+ " coins";
            PlayerPrefs.SetInt("Currency", coinfloor);
        }
        else
        {
            int coins = PlayerPrefs.GetInt("Currency");
            // The balance never shows below the floor: 320 coins with a floor of 500 are saved and
            // shown as 500, and any balance at or above the floor is written back unchanged.
            if (coins < coinfloor)
            {
                currency.text = coinfloor + " coins";
                PlayerPrefs.SetInt("Currency", coinfloor);
            }
            else
            {
                currency.text = coins + " coins";
                PlayerPrefs.SetInt("Currency", coins);
            }
        }
        
         }

    void Update()
    {

    }
}
