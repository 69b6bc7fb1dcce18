/*
 * Sets default save values on the first run and unlocks one word display for each level already
 * cleared. Currency starts at 500 only when the key is missing, and the first run also sets "ads"
 * and "openlevel" to 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class Initializeall : MonoBehaviour
{
    public List<GameObject> wordlist = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("Currency"))
        {
            PlayerPrefs.SetInt("Currency", 500);
        }

        if (!PlayerPrefs.HasKey("HasPlayed"))
        {
            PlayerPrefs.SetInt("HasPlayed", 1);

            if (!PlayerPrefs.HasKey("ads"))
            {
                PlayerPrefs.SetInt("ads", 1);
            }

            PlayerPrefs.SetInt("openlevel", 1);
        }
        if (PlayerPrefs.HasKey("openlevel"))
        {
            Clickcontrol.openlevel = PlayerPrefs.GetInt("openlevel");
            // Activates the first openlevel - 1 entries: openlevel 3 turns on wordlist[0] and
            // wordlist[1]. The list needs at least openlevel - 1 entries.
            for (int i = 0; i < Clickcontrol.openlevel - 1; i++)
            {
                wordlist[i].SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}
