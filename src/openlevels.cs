/*
 * Sets up the level select screen from the saved "openlevel" count. It opens the page of six
 * levels that holds the newest level and shows each open level's star rating. It hides the star
 * images of locked levels, enables only the open level buttons and shows the fox marker on the
 * newest open level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class openlevels : MonoBehaviour
{
    public List<Button> level = new List<Button>();
    public List<GameObject> fox = new List<GameObject>();
    public List<Image> stars = new List<Image>();
    public List<GameObject> levelist = new List<GameObject>();
    public Sprite star3, star2, star1, star0;
    int x, y;
    
    void Start()
    {
        // With no saved value GetInt returns 0, which counts as level 1 open.
        int openlevel = Mathf.Max(PlayerPrefs.GetInt("openlevel"), 1);
        // Levels come in pages of six: openlevel 13 passes > 12 and opens levelist[2], the page
        // for levels 13 to 18.
        if (openlevel > 42)
        {
            levelist[7].SetActive(true);
        }
        else
        if (openlevel > 36)
        {
            levelist[6].SetActive(true);
        }
         else
        if (openlevel > 30)
        {
            levelist[5].SetActive(true);
        }
         else
        if (openlevel >24 )
        {
            levelist[4].SetActive(true);
        }
        else
        if (openlevel >18)
        {
            levelist[3].SetActive(true);
        }
        else
        if (openlevel >12)
        {
            levelist[2].SetActive(true);
        }
        else if (openlevel > 6)
        {
            levelist[1].SetActive(true);
        }
        else
        {
            levelist[0].SetActive(true);
        }

        Debug.Log("Openlevel="+openlevel);
        //star
        for (int i = 0; i < openlevel; i++)
        {
            int j = i + 1;
            // Ratings are stored per level under "stars" plus the 1-based level number.
            int stars1 = PlayerPrefs.GetInt("stars" + j);
            Debug.Log("stars in level"+j+"is"+ stars1);
            if (stars1 == 3)
                stars[i].sprite = star3;
            else if (stars1 == 2)
                stars[i].sprite = star2;
            else if (stars1 == 1)
                stars[i].sprite = star1;
            else
            {
                stars[i].sprite = star1;
                PlayerPrefs.SetInt("stars"+j, 1);
            }
        }

        for (int i = openlevel; i < level.Count; i++)
        {
            // Alpha 0 makes the star images of locked levels invisible.
            stars[i].color = new Color32(255, 255, 225, 0);
        }

        //level
        for (int i = 0; i < openlevel; i++)
        {
            level[i].interactable = true;
            fox[i].SetActive(false);
        }
        
        for (int i = openlevel; i < level.Count; i++)
        {
            level[i].interactable = false;
            fox[i].SetActive(false);
        }

        // The level, fox and stars lists must each hold at least openlevel entries, or indexing
        // throws.
        fox[openlevel - 1].SetActive(true);
    }

    void Update()
    {

    }
}
