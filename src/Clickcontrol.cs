/*
 * Turns the letters the pointer passes over into a word, draws chalk lines between them, and
 * scores the word against a three-letter target, a four-letter target and a list of extra words.
 * Each letter tile carries this component. OnMouseEnter appends the tile's letter to the shared
 * GMscript.currentword and starts checkword, which draws a line from the previous tile, waits,
 * then awards coins, shows a popup and clears the word and lines. The word, line list, coins and
 * done flags are static GMscript fields, so all tiles build one word together. Once both target
 * words are done, checkover shows the completion panel, awards stars and saves progress to
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Clickcontrol : MonoBehaviour
{
    public AudioSource aud;
    public GameObject center;
    public AudioClip chalk;
    /// <summary>
    /// Line prefab. checkword recolors and repositions this template before each Instantiate, so
    /// the new copy inherits those settings.
    /// </summary>
    public GameObject perline;
    /// <summary>
    /// threefinalworld can only match when currentword has exactly 3 letters, and fourfinalworld
    /// only at exactly 4.
    /// </summary>
    public string threefinalworld, fourfinalworld;
    private GameObject lineobj;
    public GameObject popup;
    public Text popuptext;
    /// <summary>
    /// matka is shown for about half a second after an extra word is found. While Notificationpanel
    /// or BuyPanel is active, tiles ignore the pointer.
    /// </summary>
    public GameObject matka, Notificationpanel, BuyPanel;
    public Material chalkpowder;
    public GameObject Gamecomplete, star1, star2, star3;
    /// <summary>
    /// Level number used in the "stars" + level key and to raise "openlevel" to level + 1 on
    /// completion.
    /// </summary>
    public int level;
    public Text countextra;
    /// <summary>
    /// Static and shared by all tiles; Initializeall sets it from PlayerPrefs.
    /// </summary>
    public static int openlevel;
    public Slider extrawords;
    /// <summary>
    /// Total extra words for this level; the number found is this minus what remains in
    /// GMscript.extrawordslist. Zero means no extra words, and checkover then awards all three
    /// stars.
    /// </summary>
    public int extrawordcounting;
    /// <summary>
    /// Static, so every tile sees the same flag. Once it is set, hining will not start the
    /// completion sequence again.
    /// </summary>
    public static bool checkedifover = false;
    // Start is called before the first frame update
    void Start()
    {
        // Static fields outlive scene loads, so the flag is reset each time a level opens. The
        // slider and counter start empty until the first Update fills them.
        Gamecomplete.SetActive(false);
        extrawords.value = 0;
        countextra.text = string.Empty;
        checkedifover = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of extra words found. Example: 4 extra, 1 left gives (4-1)/4 = 0.75. When
        // extrawordcounting is 0 it divides by 1 and gives 0.
        float value = (float)(extrawordcounting - GMscript.extrawordslist.Count) / Mathf.Max(extrawordcounting, 1);
        extrawords.value = Mathf.Clamp01(value);
        // Shows found / total, for example "3 / 4" with 4 extra words and 1 left.
        countextra.text = string.Empty + (extrawordcounting - GMscript.extrawordslist.Count) + " / " + (extrawordcounting);

        // Runs the completion check every frame, so the level ends even when the last word is
        // finished outside OnMouseEnter.
        hining();
    }

    /// <summary>
    /// Fires when the pointer enters this tile's collider, so dragging across tiles spells a word
    /// without a click.
    /// </summary>
    void OnMouseEnter()
    {
        if (!Notificationpanel.activeSelf && !BuyPanel.activeSelf)
        {

            Debug.Log("Click worked");

            string letter = GetComponent<TextMesh>().text;
            Debug.Log("Text is" + letter);

            // Check if it already does not exist
            if (!GMscript.currentword.Contains(letter))
            {
                // A letter already in currentword is ignored, so re-entering a tile adds nothing
                // and a word cannot hold the same letter twice.
                GMscript.currentword = GMscript.currentword + letter;
                Debug.Log("Current word is" + GMscript.currentword);
                StartCoroutine(checkword());
            }
            // Also starts completion if both words are already done and hining has not yet handled
            // it.
            if (GMscript.fourletterworddone == true && GMscript.threeletterworddone == true && checkedifover == false)
            {
                StartCoroutine(checkover());
            }
        }
        
    }

    /// <summary>
    /// The first call that sees both done flags stops this tile's coroutines, including pending
    /// checkword calls, so their popup and cleanup cannot overlap the completion panel. It then
    /// sets the flag, so the check runs only once per level.
    /// </summary>
    public void hining()
    {
        if (checkedifover == false)
        {
            if (GMscript.fourletterworddone == true && GMscript.threeletterworddone == true)
            {
                StopAllCoroutines();
                checkedifover = true;
                StartCoroutine(checkover());
            }
        }
    }


    /// <summary>
    /// Handles one added letter: draws its line, waits, then checks extra words, the four-letter
    /// target and the three-letter target in that order, and finally hides the popup. One call runs
    /// per letter entered, so several can run at once, each reading the shared word after its own
    /// waits.
    /// </summary>
    IEnumerator checkword()
    {
        if (GMscript.fourletterworddone == true && GMscript.threeletterworddone == true && checkedifover == false)
        {
            StartCoroutine(checkover());
        }
        // found is local to this call, so only the call that matched an extra word clears the
        // word.
        bool found = false;
        if (GMscript.threeletterworddone == false || GMscript.fourletterworddone == false)
        {
            Debug.Log("firstline is: " + GMscript.firstline);
            // The segment runs from this tile's center at z = 0 to GMscript.previous, the previous
            // tile's position.
            Vector3[] points = new Vector3[2];
            points[0] = new Vector3(center.transform.position.x, center.transform.position.y, 0);
            points[1] = GMscript.previous;
            // For every letter after the first, the code sets the points on the prefab, recolors
            // it by GMscript.color, then instantiates it under this tile. SetPositions and the
            // color must therefore come before Instantiate.
            if (GMscript.firstline == true)
            {
                perline.GetComponent<LineRenderer>().SetPositions(points);
                // 0 is white, 1 blue, 2 yellow, and any other value pink.
                if (GMscript.color == 0)
                {
                    setwhite();
                }

                else if (GMscript.color == 1)
                {
                    setblue();
                }

                else if (GMscript.color == 2)
                {
                    setyellow();

                }

                else
                {
                    setpink();

                }
                lineobj = Instantiate(perline, transform);
                GMscript.previous = center.transform.position;
                aud.clip = chalk;
                aud.Play();

                // Recording the line in perlinelist lets every reset path destroy all segments of
                // the current word.
                GMscript.perlinelist.Add(lineobj);
                Debug.Log("added line, count is: " + GMscript.perlinelist.Count);
            }

            // On the first letter no line is drawn; only the start point is stored, and firstline
            // is switched on for the next letter.
            if (GMscript.firstline == false)
            {
                GMscript.previous = center.transform.position;

                GMscript.firstline = true;

            }

            // Gives the player half a second to reach another letter before the word is judged.
            yield return new WaitForSeconds(0.5f);
            

            for (int i = 0; i < GMscript.extrawordslist.Count; i++)
            {
                if (GMscript.currentword == GMscript.extrawordslist[i])
                {
                    found = true;
                    matka.SetActive(true);
                    GMscript.coins = GMscript.coins + 5;
                    // The removal inside the loop is followed at once by break, so the index shift
                    // cannot skip an element. Removal also lowers the remaining count that Update
                    // uses for the slider.
                    GMscript.extrawordslist.Remove(GMscript.extrawordslist[i]);
                    popup.SetActive(true);
                    popuptext.text = "Extra word!";
                    break;
                }

            }

        }

        // After an extra word, the word and lines are cleared, so the next letter starts a fresh
        // word.
        if (found)
        {
            yield return new WaitForSeconds(0.5f);
            matka.SetActive(false);
            GMscript.currentword = string.Empty;
            found = false;
            GMscript.firstline = false;
            for (int i = 0; i < GMscript.perlinelist.Count; i++)
            {

                DestroyImmediate(GMscript.perlinelist[i], true);
            }

        }

        

        // A four-letter match with fourfinalworld gives 15 coins and the Jackpot popup. Any other
        // four-letter word clears the word and lines and costs one coin, taken only while coins is
        // above zero.
        if (GMscript.currentword.Length == 4)
        {
            if (GMscript.fourletterworddone == false)
            {
                if (GMscript.fourletterword == false)
                {
                    if (GMscript.currentword == fourfinalworld)
                    {

                        GMscript.fourletterword = true;
                        GMscript.firstline = false;
                        GMscript.coins = GMscript.coins + 15;
                        popup.SetActive(true);
                        popuptext.text = "Jackpot!";
                        for (int i = 0; i < GMscript.perlinelist.Count; i++)
                        {

                            DestroyImmediate(GMscript.perlinelist[i], true);
                        }

                        if(GMscript.threeletterworddone == true)
                        {
                            StartCoroutine(checkover());
                        }
                    }

                    else
                    {
                        GMscript.currentword = string.Empty;
                        if (GMscript.coins > 0)
                        {
                            GMscript.coins--;
                        }
                        GMscript.firstline = false;
                        for (int i = 0; i < GMscript.perlinelist.Count; i++)
                        {

                            DestroyImmediate(GMscript.perlinelist[i], true);
                        }
                    }
                }
            }

            else
            {
                // With the four-letter word already done, any four letters are reset after half a
                // second. Completion starts here if the three-letter word is also done.
                if (GMscript.threeletterworddone == true && checkedifover == false)
                {
                    StartCoroutine(checkover());
                }
               
                yield return new WaitForSeconds(0.5f);
                GMscript.currentword = string.Empty;
                GMscript.firstline = false;
                for (int i = 0; i < GMscript.perlinelist.Count; i++)
                {

                    DestroyImmediate(GMscript.perlinelist[i], true);
                }

            }
            
        }

        // A three-letter word that is not threefinalworld is left in place, so a fourth letter can
        // still extend it toward the four-letter target.
        if (GMscript.currentword.Length == 3)
        {
            if (GMscript.threeletterworddone == false)
            {
                // A match gives 10 coins and the Amazing popup, and removes the lines.
                if (GMscript.threeletterword == false && GMscript.currentword == threefinalworld)
                {

                    GMscript.threeletterword = true;
                    GMscript.firstline = false;
                    GMscript.coins = GMscript.coins + 10;
                    popup.SetActive(true);
                    popuptext.text = "Amazing!";
                    for (int i = 0; i < GMscript.perlinelist.Count; i++)
                    {

                        DestroyImmediate(GMscript.perlinelist[i], true);
                    }

                    if (GMscript.fourletterworddone == true)
                    {
                        StartCoroutine(checkover());
                    }
                }

            }

            else
            {
                // Once the three-letter word is done, any three letters are cleared after half a
                // second.
                yield return new WaitForSeconds(0.5f);
                GMscript.currentword = string.Empty;
                GMscript.firstline = false;
                for (int i = 0; i < GMscript.perlinelist.Count; i++)
                {

                    DestroyImmediate(GMscript.perlinelist[i], true);
                }

            }
            
        }

        // Every call ends by hiding the popup 1.5 seconds later, whichever branch showed it.
        yield return new WaitForSeconds(1.5f);
        popup.SetActive(false);

    }

    /// <summary>
    /// Shows the completion panel one second after starting, reveals the stars one second apart and
    /// saves the result. It reads extrawords.value, which Update keeps at the fraction of extra
    /// words found.
    /// </summary>
    public IEnumerator checkover()
    {
        Debug.Log("home openlevel" + PlayerPrefs.GetInt("openlevel"));
        yield return new WaitForSeconds(1f);
        Gamecomplete.SetActive(true);
        Debug.Log("Level is" + level);
        Debug.Log("Lvel 1 home");
        // Example: with 4 extra words and 1 found, the slider is 0.25, above 0.1, giving 2 stars;
        // finding all 4 gives 1.0 and 3 stars. With 10 extra words, finding 1 gives exactly 0.1,
        // which earns only 1 star.
        int starcount = 1;
        Debug.Log("gamecom");
        star1.SetActive(true);
        if (extrawordcounting > 0)
        {
            if (extrawords.value > 0.1f)
            {
                yield return new WaitForSeconds(1f);
                star2.SetActive(true);
                starcount++;
            }

            if (extrawords.value == 1f)
            {
                yield return new WaitForSeconds(1f);
                star3.SetActive(true);
                starcount++;

            }
        }

        else
        {
            // A level without extra words always earns all three stars.
            yield return new WaitForSeconds(1f);
            star2.SetActive(true);
            starcount++;
            yield return new WaitForSeconds(1f);
            star3.SetActive(true);
            starcount++;
        }
        // Stars are stored per level under "stars" followed by the level number, replacing any
        // earlier count for that level.
        PlayerPrefs.SetInt("stars" + level, starcount);
        Debug.Log("stars " + " set in level " + level + " is " + starcount);

        int levelup = PlayerPrefs.GetInt("openlevel");

        // openlevel only rises: finishing level 3 with openlevel 2 stores 4, while replaying it
        // with openlevel 6 leaves 6.
        if(levelup < (level + 1))
        {
            
            PlayerPrefs.SetInt("openlevel", level+1);
        }
        Debug.Log("Level cleared now openlevel is " + PlayerPrefs.GetInt("openlevel"));

        



        yield return new WaitForSeconds(1f);


    }

    /// <summary>
    /// Each color method puts chalkpowder on the prefab's renderer and tints it. The sharedMaterial
    /// tint changes the material for every line that uses it, while the start and end colors are
    /// copied into each new instance.
    /// </summary>
    public void setpink()
    {
        Debug.Log("pink");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(1f, 0.75f, 0.75f);
        perline.GetComponent<LineRenderer>().startColor = new Color(1f, 0.75f, 0.75f);
        perline.GetComponent<LineRenderer>().endColor = new Color(1f, 0.75f, 0.75f);
    }

    public void setblue()
    {
        Debug.Log("blue");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.5f, 0.9f, 1f);
        perline.GetComponent<LineRenderer>().startColor = new Color(0.5f, 0.9f, 1f);
        perline.GetComponent<LineRenderer>().endColor = new Color(0.5f, 0.9f, 1f);
    }

    public void setyellow()
    {
        Debug.Log("yellow");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.9f, 0.9f, 0.4f);
        perline.GetComponent<LineRenderer>().startColor = new Color(0.9f, 0.9f, 0.4f);
        perline.GetComponent<LineRenderer>().endColor = new Color(0.9f, 0.9f, 0.4f);
    }

    public void setwhite()
    {
        Debug.Log("white");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = Color.white;
        perline.GetComponent<LineRenderer>().startColor = Color.white;
        perline.GetComponent<LineRenderer>().endColor = Color.white;
    }
}
