/*
 * A per-letter input handler for a word game: when the pointer enters a letter, its text is
 * appended to the shared word in GMScriptlevel5, and a checkword coroutine starts. checkword draws
 * a chalk segment from the previous letter to this one. It then matches the word against the
 * extra-word list and against the three-, four- and five-letter target words, awarding coins and
 * setting the found flags that GMScriptlevel5.Update turns into filled board letters. All state is
 * shared through GMScriptlevel5's statics, so every letter instance sees the same word, lines and
 * flags. Once all three targets are done, checkover shows the level-complete screen, grants stars
 * from the extra-word progress and saves them in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Clickcontrollevel5 : MonoBehaviour
{
	public AudioSource aud;		//audio to play after every connected letter

	/// <summary>
	/// This letter's own anchor; its position becomes one end of the segment drawn to it and the
	/// start point for the next letter.
	/// </summary>
	public GameObject center;
	public AudioClip chalk;
	public GameObject perline;	//prefab to spawn after 2 dots are connected
	public string threefinalworld;	//final three letter word
	public string fourfinalworld;	//final four letter word
	public string fivefinalworld;	//final f ive letter word
	/// <summary>
	/// Last segment cloned by this letter; the shared perlinelist is what gets cleared, not this
	/// field.
	/// </summary>
	private GameObject lineobj;
    public GameObject popup;	//currency reward popup
    public Text popuptext;		//extra reward popup
    public GameObject matka;	//extra word found popup
    public GameObject Notificationpanel;
    public GameObject BuyPanel;

	public Material chalkpowder;

	public GameObject Gamecomplete;	//level complete screen
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public int level;					//setting level to open when game complete
    public Text countextra;				//Extra words found in current level

    public static int openlevel;
	public Slider extrawords;			//slider to show progress of extra words
	public int extrawordcounting;		//total extra words in current level
    /// <summary>
    /// Static so that all letter instances share one guard; hining sets it to keep the completion
    /// sequence from being started again each frame.
    /// </summary>
    public static bool checkedifover;

    void Start()
    {
		// Completion screen and extra-word counters start hidden or empty every time the level
		// loads.
		Gamecomplete.SetActive (false);
		
		extrawords.value = 0;
		countextra.text = string.Empty;
		checkedifover = false;
    }
    void Update()
    {
		// Fraction of extra words found, since found words are removed from the static list.
		// Example: 4 total with 1 left gives (4 - 1) / 4 = 0.75. With extrawordcounting at 0 it
		// divides by 1 and gives 0.
		float value = ((float)extrawordcounting - GMScriptlevel5.extrawordslist.Count)/Mathf.Max(extrawordcounting, 1);
        
		// Clamped because the raw fraction can fall outside 0..1 if the list holds more words than
		// extrawordcounting says.
		extrawords.value = Mathf.Clamp01(value);
		// Shows found over total, for example 4 total with 1 left gives "3 / 4".
		countextra.text = string.Empty + (extrawordcounting - GMScriptlevel5.extrawordslist.Count) +" / "+ extrawordcounting;
		// Polled every frame so completion is caught even when the last word was found by
		// GMScriptlevel5.Update or by hints rather than by a drag.
		hining();
	}

    /// <summary>
    /// Fires on pointer hover over this object's collider, so dragging across letters builds the
    /// word one letter at a time.
    /// </summary>
    void OnMouseEnter()
    {	
     
            // Letter input is ignored while the notification or buy panel is open.
            if (Notificationpanel.activeSelf == false && BuyPanel.activeSelf == false)
            {
                Debug.Log("Click worked");
                string letter = GetComponent<TextMesh>().text;
                Debug.Log("Text is" + letter);
                // A letter whose text is already in the word is skipped, so no letter is added
                // twice in one drag and no segment is drawn back to it.
                if (!GMScriptlevel5.currentword.Contains(letter))
                {
                    GMScriptlevel5.currentword += letter;
                    Debug.Log("Current word is" + GMScriptlevel5.currentword);
                    StartCoroutine(checkword());
					
                }
                if (GMScriptlevel5.fourletterworddone && GMScriptlevel5.threeletterworddone && GMScriptlevel5.fiveletterworddone && !checkedifover)
					StartCoroutine(checkover ());
			}
        
    }
    public void hining()
    {
        // StopAllCoroutines halts this letter's pending checkword runs before the flag is set, so
        // their resets and popups can't interrupt the completion screen.
        if (!checkedifover && GMScriptlevel5.fourletterworddone && GMScriptlevel5.threeletterworddone && GMScriptlevel5.fiveletterworddone)
        {
            StopAllCoroutines();
            checkedifover = true;
			StartCoroutine(checkover ());
        }
    }

    IEnumerator checkword()
    {
		if (GMScriptlevel5.fourletterworddone && GMScriptlevel5.threeletterworddone && GMScriptlevel5.fiveletterworddone && !checkedifover)
			StartCoroutine(checkover ());
		bool found = false;
        if (!GMScriptlevel5.threeletterworddone || !GMScriptlevel5.fourletterworddone || !GMScriptlevel5.fiveletterworddone)
        {
			Debug.Log("firstline is: "+GMScriptlevel5.firstline);
			// Segment endpoints: this letter's center at z 0 and the previous letter's stored
			// position.
			Vector3[] points = new Vector3[2];
			points[0]= new Vector3 (center.transform.position.x, center.transform.position.y, 0);
			points [1] = GMScriptlevel5.previous;
			// firstline is true only after some letter was already entered, so the very first
			// letter draws nothing and only records its position below.
			if (GMScriptlevel5.firstline == true) {
				perline.GetComponent<LineRenderer> ().SetPositions (points);
                // Color index set by GMScriptlevel5's buttons: 0 white, 1 blue, 2 yellow, any
                // other value pink.
                if (GMScriptlevel5.color == 0)
                {
                    this.setwhite();
                }
                else if (GMScriptlevel5.color == 1)
                {
                    this.setblue();
                }
                else if (GMScriptlevel5.color == 2)
                {
                    this.setyellow();
                }
                else
                {
                    this.setpink();
                }
                // The prefab is recolored first, so the clone, parented under this letter, picks
                // up the chosen color.
                lineobj = Instantiate(perline, transform);
				GMScriptlevel5.previous = center.transform.position;
				aud.clip = chalk;
				aud.Play ();
                // Kept in the shared list so any reset path can destroy every segment of the
                // current word at once.
                GMScriptlevel5.perlinelist.Add(lineobj);
				Debug.Log("added line, count is: "+ GMScriptlevel5.perlinelist.Count);
			}
			if (GMScriptlevel5.firstline == false) {
				GMScriptlevel5.previous = center.transform.position;
				GMScriptlevel5.firstline = true;
			}
			// Half-second pause before the word is judged, giving the drag time to settle.
			yield return new WaitForSeconds (0.5f);

            for(int i=0;i<GMScriptlevel5.extrawordslist.Count;i++)
            {
                // A match is removed from the list, so it can't pay twice and the progress slider
                // in Update advances; the break keeps the loop from reading past the removed item.
                if(GMScriptlevel5.currentword==GMScriptlevel5.extrawordslist[i])
                {
                    found = true;
                    matka.SetActive(true);
                    GMScriptlevel5.coins = GMScriptlevel5.coins + 5;
					GMScriptlevel5.extrawordslist.Remove (GMScriptlevel5.extrawordslist [i]);
                    popup.SetActive(true);
                    popuptext.text = "Extra word!";

                    break;
                }
            }
        }
        if (found == true)
        {
            // After an extra word the popup stays half a second, then the word and all drawn
            // segments are cleared so a new drag starts fresh.
            yield return new WaitForSeconds(0.5f);
            matka.SetActive(false);
            GMScriptlevel5.currentword = string.Empty;
            found = false;
            GMScriptlevel5.firstline = false;
            for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
            {
                DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
            }
        }

        // Lengths are checked from longest to shortest; any reset clears currentword, so at most
        // one branch can act on a word.
        if (GMScriptlevel5.currentword.Length == 5)
        {
            if (!GMScriptlevel5.fiveletterworddone)
            {
                if (!GMScriptlevel5.fiveletterword)
                {
                    // On a match, currentword is left intact because GMScriptlevel5.Update reads
                    // its letters onto the board before clearing it.
                    if (GMScriptlevel5.currentword == fivefinalworld)
                    {
                        GMScriptlevel5.fiveletterword = true;
                        GMScriptlevel5.coins = GMScriptlevel5.coins + 20;
                        popup.SetActive(true);
                        popuptext.text = "MegaBonus!";
                        GMScriptlevel5.firstline = false;
                        for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                        {
                            DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                        }


						if (GMScriptlevel5.fourletterworddone && GMScriptlevel5.threeletterworddone)
							StartCoroutine(checkover ());
                    }
                    else
                    {
                        // A wrong five-letter word costs one coin, never taking the total below
                        // zero, and resets the drag after half a second.
                        GMScriptlevel5.currentword = string.Empty;
                        if (GMScriptlevel5.coins > 0)
                        {
                            GMScriptlevel5.coins--;
                        }
                        yield return new WaitForSeconds(0.5f);
                        GMScriptlevel5.currentword = string.Empty;
                        GMScriptlevel5.firstline = false;
                        for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                        {
                            DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                        }
                    }
                }
            }
            else
            {
				// The five-letter word is already solved, so any five-letter drag is just cleared,
				// finishing the level if the other two are also done.
				if (GMScriptlevel5.fourletterworddone && GMScriptlevel5.threeletterworddone && !checkedifover)
					StartCoroutine(checkover ());
                yield return new WaitForSeconds(0.5f);
                GMScriptlevel5.currentword = string.Empty;
                GMScriptlevel5.firstline = false;
                for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                {
                    DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                }

            }
        }
        if (GMScriptlevel5.currentword.Length == 4)
        {

            if (!GMScriptlevel5.fourletterworddone)
            {
                if (!GMScriptlevel5.fourletterword)
                {
                    // A wrong four-letter word carries no penalty and is not cleared, so the drag
                    // can continue to five letters.
                    if (GMScriptlevel5.currentword == fourfinalworld)
                    {
                        GMScriptlevel5.fourletterword = true;
                        GMScriptlevel5.coins = GMScriptlevel5.coins + 15;
                        popup.SetActive(true);
                        popuptext.text = "Jackpot!";
                        GMScriptlevel5.firstline = false;
                        for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                        {
                            DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                        }

						if (GMScriptlevel5.threeletterworddone && GMScriptlevel5.fiveletterworddone)
							StartCoroutine(checkover ());
                    }
                }
            }
            else
            {
				if (GMScriptlevel5.threeletterworddone && GMScriptlevel5.fiveletterworddone && !checkedifover)
					StartCoroutine(checkover ());
                yield return new WaitForSeconds(0.5f);
                GMScriptlevel5.currentword = string.Empty;
                GMScriptlevel5.firstline = false;
                for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                {
                    DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                }
            }
        }
        if (GMScriptlevel5.currentword.Length == 3)
        {

            if (!GMScriptlevel5.threeletterworddone)
            {
                if (!GMScriptlevel5.threeletterword)
                {
                    if (GMScriptlevel5.currentword == threefinalworld)
                    {
                        GMScriptlevel5.threeletterword = true;
                        GMScriptlevel5.coins = GMScriptlevel5.coins + 10;
                        popup.SetActive(true);
                        popuptext.text = "Amazing!";
                        GMScriptlevel5.firstline = false;
                        for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                        {
                            DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                        }

						if (GMScriptlevel5.fourletterworddone && GMScriptlevel5.fiveletterworddone)
							StartCoroutine(checkover ());
                    }
                }
            }
            else
            {
				// A three-letter drag is reset here only when the other two words are also done.
				if (GMScriptlevel5.fourletterworddone && GMScriptlevel5.fiveletterworddone)
				{
					if (!checkedifover)
						StartCoroutine(checkover ());
                    yield return new WaitForSeconds(0.5f);
                    GMScriptlevel5.currentword = string.Empty;
                    GMScriptlevel5.firstline = false;
                    for (int i = 0; i < GMScriptlevel5.perlinelist.Count; i++)
                    {
                        DestroyImmediate(GMScriptlevel5.perlinelist[i], true);
                    }
                }
            }
        }
		// Any popup shown above is hidden 1.5 seconds after the check.
		yield return new WaitForSeconds (1.5f);
		popup.SetActive(false);
	}

	/// <summary>
	/// Stars: one always; with extra words, a second once more than 10% are found and a third at
	/// 100%. Example with 4 extra words and 1 found: 0.25 gives 2 stars. A level with no extra
	/// words always gets 3.
	/// </summary>
	public IEnumerator checkover()
	{
		
		
  
        Debug.Log("home openlevel" + PlayerPrefs.GetInt("openlevel"));
        yield return new WaitForSeconds(1);
		Gamecomplete.SetActive (true);
		Debug.Log ("Level is" + level);
		Debug.Log ("Lvel 1 home");
        int starCount = 1;
        Debug.Log("gamecom");
        star1.SetActive(true);
		if (extrawordcounting > 0) 
        {
			if (extrawords.value > 0.1f) {
				yield return new WaitForSeconds(1);
				star2.SetActive (true);
                starCount += 1;
			}
			if (extrawords.value==1) {
				yield return new WaitForSeconds(1);
				star3.SetActive (true);
                starCount += 1;
            }

		} else 
        {
			yield return new WaitForSeconds(1);
			star2.SetActive (true);
            starCount += 1;
            yield return new WaitForSeconds(1);
			star3.SetActive (true);
            starCount += 1;
        }
        // Stored per level, for example level 5 writes key "stars5".
        PlayerPrefs.SetInt("stars" + level, starCount);
        Debug.Log("stars  set in level" + level + "is" + starCount);
        int open = PlayerPrefs.GetInt("openlevel");
        // Only ever raises the unlocked level; a stored 8 with level 5 stays 8.
        if (open < (level + 1))
        {
            PlayerPrefs.SetInt("openlevel", level + 1);
        }

        Debug.Log("Level cleared now openlevel is " + PlayerPrefs.GetInt("openlevel"));
		yield return new WaitForSeconds (1);
    }

    /// <summary>
    /// Recolors the prefab's renderer so later clones are pink; setting the color on sharedMaterial
    /// changes the material itself, so every renderer using it shows the change.
    /// </summary>
    public void setpink()
    {
        Debug.Log("pink");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(1, 0.75f, 0.75f, 1);
        perline.GetComponent<LineRenderer>().startColor = new Color(1, 0.75f, 0.75f, 1);
        perline.GetComponent<LineRenderer>().endColor = new Color(1, 0.75f, 0.75f, 1);
    }

    /// <summary>
    /// Same as setpink with a light blue.
    /// </summary>
    public void setblue()
    {
        Debug.Log("blue");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.50f, 0.90f, 1.00f, 1);
        perline.GetComponent<LineRenderer>().startColor = new Color(0.50f, 0.90f, 1.00f, 1);
        perline.GetComponent<LineRenderer>().endColor = new Color(0.50f, 0.90f, 1.00f, 1);

    }

    /// <summary>
    /// Same as setpink with a pale yellow.
    /// </summary>
    public void setyellow()
    {
        Debug.Log("yellow");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.90f, 0.90f, 0.40f, 1);
        perline.GetComponent<LineRenderer>().startColor = new Color(0.90f, 0.90f, 0.40f, 1);
        perline.GetComponent<LineRenderer>().endColor = new Color(0.90f, 0.90f, 0.40f, 1);
    }

    /// <summary>
    /// Same as setpink with white, the color for index 0.
    /// </summary>
    public void setwhite()
    {
        Debug.Log("white");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = Color.white;
        perline.GetComponent<LineRenderer>().startColor = Color.white;
        perline.GetComponent<LineRenderer>().endColor = Color.white;
    }
}
