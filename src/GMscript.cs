/*
 * Runs one word level: it keeps the traced word, fills the three- and four-letter answer slots,
 * sells clues and letter hints for 25 coins each, shuffles the letter tiles and draws a colored
 * chalk line that follows the finger. Much of the state is static, so it belongs to the class
 * rather than to one instance, and Start resets it because statics keep their values across scene
 * loads. Update ties things together each frame: it shows currentword, saves coins under
 * "Currency", copies a matched word into its slots once its flag is set, and redraws the line
 * while a word is unsolved. A finished touch starts checkfound, which clears the word and the
 * drawn segments half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GMscript : MonoBehaviour
{
    /// <summary>
    /// Letters traced so far; Update shows it in showword every frame and empties it after copying
    /// a matched word into its slots.
    /// </summary>
    public static string currentword;
    public GameObject BuyPanel, Notificationpanel;
    public Text showword;
    /// <summary>
    /// Once one of these is set, the next Update copies currentword into the matching slots, so
    /// currentword must then hold at least four or three characters, or indexing throws.
    /// </summary>
    public static bool fourletterword, threeletterword;
    public GameObject[] fourletters;
    public GameObject[] threeletters;
    /// <summary>
    /// Marks a word as solved; once both are true, Update stops drawing the line and the hint and
    /// clue buttons are turned off.
    /// </summary>
    public static bool fourletterworddone, threeletterworddone;
    /// <summary>
    /// World-space start point of the drawn line; Start sets it to (-1, -1, -1).
    /// </summary>
    public static Vector3 previous;
    /// <summary>
    /// Line drawing in Update runs only while this is true; checkfound clears it.
    /// </summary>
    public static bool firstline;
    public GameObject[] Letters;
    public GameObject[] fourletterHints;
    public string[] fourletterhinthintis;
    public GameObject[] threeletterHints;
    public string[] threeletterhinthintis;
    /// <summary>
    /// Hints still hidden per word; they start at the hint array lengths and count down, so the
    /// next hint shown is the one at index count - 1.
    /// </summary>
    public static int threehintcount;
    public static int fourhintcount;
    public GameObject line;
    public Material chalkpowder;
    /// <summary>
    /// Static copy of the inspector list extrawords, rebuilt in Start.
    /// </summary>
    public static List<string> extrawordslist = new List<string>();
    public List<string> extrawords = new List<string>();
    public Button hintbutton;
    public Button cluebutton;
    /// <summary>
    /// Each object in this list is destroyed by checkfound when a touch ends.
    /// </summary>
    public static List<GameObject> perlinelist = new List<GameObject>();
    public string[] cluehints;
    public Text cluehinttext;
   /// <summary>
   /// Clues left; the next clue shown is cluehints[cluecount - 1].
   /// </summary>
   private int cluecount;
    public Text currency;
    public Texture ofline;
    /// <summary>
    /// Session balance, loaded from the "Currency" key in Start and written back every frame by
    /// Update.
    /// </summary>
    public static int coins;
    /// <summary>
    /// Line color index: 0 white, 1 blue, 2 yellow, anything else pink.
    /// </summary>
    public static int color;
    /// <summary>
    /// Copy of line made in the last frame a touch was held, destroyed on the next such frame.
    /// </summary>
    private GameObject lineobj;

    // Use this for initialization
    void Start()
    {
      

        // GetInt gives 0 when the "openlevel" key is absent.
        Clickcontrol.openlevel = PlayerPrefs.GetInt("openlevel");
        // Statics keep their values across scene loads, so every shared flag and count is reset
        // here before play.
        currentword = string.Empty;
        fourletterword = false;
        threeletterword = false;
        fourletterworddone = false;
        threeletterworddone = false;
        threehintcount = threeletterhinthintis.Length; 
        fourhintcount = fourletterhinthintis.Length;
        firstline = false;
        color=0;

        BuyPanel.SetActive(false);
        Notificationpanel.SetActive(true);
        cluecount = cluehints.Length;
        // Cleared before copying so that loading the level again does not add the extra words
        // twice.
        extrawordslist.Clear();
        for(int z=0;z< extrawords.Count;z++)
        {
            extrawordslist.Add(extrawords[z]);
        }

        coins = PlayerPrefs.GetInt("Currency");
        previous = new Vector3(-1, -1, -1);
        
    }

    /// <summary>
    /// Sells one clue for 25 coins, showing clues from the end of cluehints backward: with 3 clues
    /// the first buy shows cluehints[2] and leaves cluecount at 2. Below 25 coins nothing is spent
    /// and BuyPanel opens instead.
    /// </summary>
    public void Cluereveal()
    {
        if (coins >= 25)
        {
            // The button state is set before buying and again after, so it turns off as soon as
            // the last clue is spent.
            if (cluecount == 0)
            {
                cluebutton.interactable = false;
            }
            else
            {
                cluebutton.interactable = true;
            }

            if (!threeletterworddone || !fourletterworddone)
            {
                if (cluecount != 0)
                {
                    cluehinttext.text = cluehints[cluecount - 1];
                    cluecount--;

                    coins -= 25;
                    // Cannot go negative here, since coins were at least 25; the clamp keeps the rule
                    // that the balance never drops below 0.
                    if (coins < 0)
                        coins = 0;

                    if (cluecount == 0)
                    {
                        cluebutton.interactable = false;
                    }
                    else
                    {
                        cluebutton.interactable = true;
                    }
                }
                else
                {
                    cluehinttext.text = string.Empty;
                }
            }
            // Once both words are solved no more clues can be bought.
            if (threeletterworddone && fourletterworddone)
            {
                cluebutton.interactable = false;
            }
        }
        else
        {
            BuyPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Sells one letter hint for 25 coins: three-letter hints are revealed first, from the last
    /// slot backward, and four-letter hints only once the three-letter word is done. With too few
    /// coins BuyPanel opens instead.
    /// </summary>
    public void Hintreveal()
    {
        if (coins >= 25)
        {
            hintbutton.interactable = true;

            if (threehintcount == 0 && fourhintcount == 0)
            {
                hintbutton.interactable = false;
            }

            if (!threeletterworddone)
            {
                if (threehintcount != 0)
                {
                    threeletterHints[threehintcount - 1].GetComponent<TextMesh>().text = threeletterhinthintis[threehintcount - 1];
                    threehintcount--;

                    coins -= 25;
                    if (coins < 0)
                        coins = 0;
                }
            }
            else if (!fourletterworddone)
            {
                if (fourhintcount != 0)
                {
                    fourletterHints[fourhintcount - 1].GetComponent<TextMesh>().text = fourletterhinthintis[fourhintcount - 1];
                    fourhintcount--;

                    coins -= 25;
                    if (coins < 0)
                        coins = 0;
                }
            }
            // Running out of hints for a word marks it done, so Update no longer fills that word's
            // slots from currentword.
            if (threehintcount == 0)
            {
                threeletterworddone = true;
            }
            if (fourhintcount == 0)
            {
                fourletterworddone = true;
            }
            // Each of these checks turns the button off once no hint is left for any unsolved
            // word.
            if (threeletterworddone && fourhintcount == 0)
            {
                hintbutton.interactable = false;
            }
            if (fourletterworddone && threehintcount == 0)
            {
                hintbutton.interactable = false;
            }
            if (threeletterworddone && fourletterworddone)
            {
                hintbutton.interactable = false;
            }
        }
        else
        {
            BuyPanel.SetActive(true);
        }
    }

    /// <summary>
    /// The "shuffle" flag is cleared and then set on every tile, so the animation restarts even if
    /// it was still set; Stopanim ends it.
    /// </summary>
    public void Shuffle()
    {
        for (int i = 0; i < Letters.Length; i++)
        {
            Animator anim = Letters[i].GetComponent<Animator>();
            anim.SetBool("shuffle", false);
        }
        for (int i = 0; i < Letters.Length; i++)
        {
            Animator anim = Letters[i].GetComponent<Animator>();
            anim.SetBool("shuffle", true);
        }

        StartCoroutine(Stopanim());
    }

    /// <summary>
    /// After one second, rotates the tile texts one place left, so A, B, C becomes B, C, A, then
    /// clears the shuffle flag. Letters must hold at least one tile.
    /// </summary>
    IEnumerator Stopanim()
    {
        int i = 0;
        yield return new WaitForSeconds(1f);

        string first = Letters[0].GetComponent<TextMesh>().text;
        for (i = 0; i < Letters.Length - 1; i++)
        {
            Letters[i].GetComponent<TextMesh>().text = Letters[i + 1].GetComponent<TextMesh>().text;
        }
        Letters[Letters.Length - 1].GetComponent<TextMesh>().text = first;

        for (i = 0; i < Letters.Length; i++)
        {
            Animator anim = Letters[i].GetComponent<Animator>();
            anim.SetBool("shuffle", false);
        }
        yield return new WaitForSeconds(0f);
    }

    // Update is called once per frame
    void Update()
    {
        showword.text = currentword;
        if (coins < 0)
            coins = 0;

        // Saving every frame means any change to coins persists with no separate save call.
        PlayerPrefs.SetInt("Currency", coins);

        // Each character goes into its own TextMesh slot, and currentword is emptied so the next
        // word starts fresh.
        if (!fourletterworddone)
        {
            if (fourletterword)
            {
                for (int i = 0; i < 4; i++)
                {
                    fourletters[i].GetComponent<TextMesh>().text = currentword[i] + "";
                }
                fourletterworddone = true;
                currentword = string.Empty;
            }
        }
        if (!threeletterworddone)
        {
            if (threeletterword)
            {
                for (int i = 0; i < 3; i++)
                {
                    threeletters[i].GetComponent<TextMesh>().text = currentword[i] + "";
                }
                currentword = string.Empty;
                threeletterworddone = true;
            }
        }

        // With both words solved the line is no longer drawn.
        if (fourletterworddone && threeletterworddone)
        {
        }
        else
        {
            if (firstline)
            {
                // For each touch still in progress, the line runs from previous to the pointer
                // position, converted to a world point 10 units from the main camera, and is then
                // recolored.
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    {
                        var poslist = new Vector3[] { previous, Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)) };
                        line.GetComponent<LineRenderer>().SetPositions(poslist);
                        if (color == 0)
                        {
                            setwhite();
                        }
                        else if (color == 1)
                        {
                            setblue();
                        }
                        else if (color == 2)
                        {
                            setyellow();
                        }
                        else
                        {
                            setpink();
                        }

                        // A new copy of the line is spawned every frame a touch is held and the
                        // last frame's copy is removed, so one segment follows the finger.
                        Destroy(lineobj);
                        lineobj = Instantiate(line);
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        // Ending a touch starts checkfound, which clears the word half a second
                        // later.
                        StartCoroutine(checkfound());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Half a second after a touch ends, empties the word, stops line drawing and destroys each
    /// object in perlinelist; the true argument also allows destroying assets.
    /// </summary>
    IEnumerator checkfound()
    {
        yield return new WaitForSeconds(0.5f);
        currentword = string.Empty;
        firstline = false;
        for (int i = 0; i < perlinelist.Count; i++)
        {
            DestroyImmediate(perlinelist[i], true);
        }
    }

    /// <summary>
    /// Waits two seconds, then starts loading the scene with the given build index without tracking
    /// its progress.
    /// </summary>
    IEnumerator LoadAsynchronously(int scene)
    {
        Debug.Log("here load");
        yield return new WaitForSeconds(2f);
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
        yield return null;
    }

    /// <summary>
    /// Each set* method points the line at chalkpowder and tints the material and the line's start
    /// and end colors; Update picks one by the color index.
    /// </summary>
    public void setpink()
    {
        Debug.Log("pink");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(1f, 0.75f, 0.75f, 1f);
        line.GetComponent<LineRenderer>().startColor = new Color(1f, 0.75f, 0.75f, 1f);
        line.GetComponent<LineRenderer>().endColor = new Color(1f, 0.75f, 0.75f, 1f);
    }
    public void setblue()
    {
        Debug.Log("blue");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.5f, 0.9f, 1f, 1f);
        line.GetComponent<LineRenderer>().startColor = new Color(0.5f, 0.9f, 1f, 1f);
        line.GetComponent<LineRenderer>().endColor = new Color(0.5f, 0.9f, 1f, 1f);
    }
    public void setyellow()
    {
        Debug.Log("yellow");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.9f, 0.9f, 0.4f, 1f);
        line.GetComponent<LineRenderer>().startColor = new Color(0.9f, 0.9f, 0.4f, 1f);
        line.GetComponent<LineRenderer>().endColor = new Color(0.9f, 0.9f, 0.4f, 1f);
    }

    public void setwhite()
    {
        Debug.Log("white");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = Color.white;
        line.GetComponent<LineRenderer>().startColor = Color.white;
        line.GetComponent<LineRenderer>().endColor = Color.white;
    }
    
    /// <summary>
    /// The set*col methods only store the color index; the color takes effect the next frame a
    /// touch is drawn.
    /// </summary>
    public void setwhitecol()
    {
        Debug.Log("white");
        color = 0;
    }
    public void setpinkcol()
    {
        Debug.Log("pink");
        color = 3;
    }
    public void setbluecol()
    {
        Debug.Log("blue");
        color =1 ;
    }
    public void setyellowcol()
    {
        Debug.Log("yellow");
        color=2;
    }
}
