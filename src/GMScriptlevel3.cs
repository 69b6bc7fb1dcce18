/*
 * Holds the level's shared state for the word-tracing tiles, and Start resets the static word,
 * answer flags, line list and colour and loads the coin balance from PlayerPrefs. Tiles write the
 * traced word and set a matched flag, and Update then copies the matched letters into the answer
 * slots and marks that answer done. Update also saves coins every frame and, while a touch is
 * held, draws a chalk line from the last tile to the pointer; lifting the touch clears the trace
 * through checkfound. Button handlers spend 25 coins on hints or clues, rotate the letters and
 * pick the line colour index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GMScriptlevel3 : MonoBehaviour
{
    public static string currentword;
    public GameObject BuyPanel, Notificationpanel;
    public Text showword;
    /// <summary>
    /// Set by a tile when the traced word matches. The *done flags below are set afterwards, by
    /// Update once the letters are shown or by Hintreveal when hints run out.
    /// </summary>
    public static bool twoletterword;
    public static bool threeletterword;
    public GameObject[] twoletters, threeletters;
    public static bool twoletterworddone;
    public static bool threeletterworddone;
    /// <summary>
    /// World position of the last tile in the trace, where both the tile segments and the pointer
    /// line start; it is read only while firstline is true.
    /// </summary>
    public static Vector3 previous;
    public static bool firstline;
    public GameObject[] Letters;
    public GameObject[] twoletterHints;
    public string[] twoletterhinthintis;
    public GameObject[] threeletterHints;
    public string[] threeletterhinthintis;
    /// <summary>
    /// Remaining hints for each answer, counted down from the hint array lengths; reaching 0 marks
    /// that answer done.
    /// </summary>
    public static int threehintcount, twohintcount;

    public GameObject line;
    public Material chalkpowder;

    public Button hintbutton, cluebutton;
    public Text currency;
    public Texture ofline;
    public static int coins;
    public static List<string> extrawordslist = new List<string>();
    /// <summary>
    /// Every tile segment of the current trace, destroyed together whenever a trace resets.
    /// </summary>
    public static List<GameObject> perlinelist = new List<GameObject>();
    public List<string> extrawords = new List<string>();
    /// <summary>
    /// Line colour index: 0 is white, 1 blue, 2 yellow, and any other value pink.
    /// </summary>
    public static int color;
    GameObject lineobj;
    int cluecount;
    public string[] cluehints;
    public Text cluehinttext;

    // Start is called before the first frame update
    void Start()
    {
        Clickcontrollevel5.openlevel = PlayerPrefs.GetInt("openlevel");

        currentword = string.Empty;
        twoletterword = false;
        threeletterword = false;
        twoletterworddone = false; threeletterworddone = false;
        threehintcount = threeletterhinthintis.Length;
        twohintcount = twoletterhinthintis.Length;
        firstline = false;
        color = 0;
        BuyPanel.SetActive(false);
        Notificationpanel.SetActive(true);
        cluecount = cluehints.Length;
        // The static list keeps its contents beyond this object, so it is emptied before being
        // refilled from the inspector list; tiles remove words from it as they are found.
        extrawordslist.Clear();
        for (int i = 0; i < extrawords.Count; i++)
        {
            extrawordslist.Add(extrawords[i]);
        }
        // Coins are read from the "Currency" key, the same key Update writes every frame.
        coins = PlayerPrefs.GetInt("Currency");
        previous = new Vector3(-1, -1, -1);
    }

    /// <summary>
    /// Spends 25 coins to show the next clue, taking cluehints from the last entry back to the
    /// first. With 3 clues, presses show entries 2, 1 and 0 for 75 coins in all, and then the
    /// button is disabled. Below 25 coins the buy panel opens instead and nothing is spent.
    /// </summary>
    public void Cluereveal()
    {
        if (coins >= 25)
        {
            if (cluecount == 0)
            {
                cluebutton.interactable = false;

            }
            else
            {
                cluebutton.interactable = true;

            }
            if (!threeletterworddone || !twoletterworddone)
            {
                if (cluecount != 0)
                {
                    cluehinttext.text = cluehints[cluecount - 1];
                    cluecount = cluecount - 1;
                    coins = coins - 25;
                    if (coins < 0) { coins = 0; }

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
            if (threeletterworddone && twoletterworddone)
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
    /// Spends 25 coins to reveal one answer letter. It fills the three-letter hint slots from last
    /// to first and moves to the two-letter hints only once the three-letter answer is done. An
    /// answer whose hint count reaches 0 is marked done, so revealing every letter counts as
    /// solving it and can end the level through Clickcontrollevel3.hining.
    /// </summary>
    public void Hintreveal()
    {
        if (coins >= 25)
        {
            hintbutton.interactable = true;
            if (threehintcount == 0 && twohintcount == 0)
            {
                hintbutton.interactable = false;

            }
            if (!threeletterworddone)
            {
                if (threehintcount != 0)
                {
                    threeletterHints[threehintcount - 1].GetComponent<TextMesh>().text = threeletterhinthintis[threehintcount - 1];
                    threehintcount = threehintcount - 1;
                    coins = coins - 25;
                    if (coins < 0) { coins = 0; }
                }

            }
            else
            {
                if (!twoletterworddone)
                {
                    if (twohintcount != 0)
                    {
                        twoletterHints[twohintcount - 1].GetComponent<TextMesh>().text = twoletterhinthintis[twohintcount - 1];
                        twohintcount = twohintcount - 1;
                        coins = coins - 25;
                        if (coins < 0) { coins = 0; }
                    }

                }
            }
            // These checks run on every press with enough coins, so an answer whose hint array is
            // empty is marked done on the first press.
            if (threehintcount == 0)
            {
                threeletterworddone = true;
            }
            if (twohintcount == 0)
            {
                twoletterworddone = true;
            }
            if (threeletterworddone)
            {
                if (twohintcount == 0)
                {
                    hintbutton.interactable = false;
                }
            }
            if (twoletterworddone)
            {
                if (threehintcount == 0)
                {
                    hintbutton.interactable = false;
                }
            }
            if (threeletterworddone && twoletterworddone)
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
    /// All shuffle flags are cleared before being set, so the animation can start again even if a
    /// flag was left set; Stopanim finishes the shuffle.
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
    IEnumerator Stopanim()
    {
        int i = 0;

        yield return new WaitForSeconds(1f);
        string first = Letters[0].GetComponent<TextMesh>().text;
        // Rotates the letter texts one place to the left and moves the first to the end, so A, B,
        // C becomes B, C, A. Letters must hold at least one tile.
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
    void Update()
    {
        showword.text = currentword;
        // Coins are clamped here and saved every frame, so a coin change is stored within one frame.
        if (coins < 0) { coins = 0; }
        PlayerPrefs.SetInt("Currency", coins);

        if (!twoletterworddone)
        {
            if (twoletterword)
            {
                // Reads currentword by index, which relies on the tile leaving the matched word in
                // place until this frame; the three-letter copy below works the same way.
                for (int i = 0; i < 2; i++)
                {
                    twoletters[i].GetComponent<TextMesh>().text = currentword[i] + string.Empty;
                }
                twoletterworddone = true; currentword = string.Empty;
            }
        }
        if (!threeletterworddone)
        {
            if (threeletterword)
            {
                for (int i = 0; i < 3; i++)
                {
                    threeletters[i].GetComponent<TextMesh>().text = currentword[i] + string.Empty;
                }
                currentword = string.Empty;
                threeletterworddone = true;
            }
        }
        // No pointer line is drawn once both answers are done.
        if (twoletterworddone && threeletterworddone)
        {

        }
        else
        {
            if (firstline)
            {
                // For each touch still down, the line from the last tile to the pointer is drawn
                // as a new copy every frame, replacing the last frame's copy.
                foreach (Touch touch in Input.touches)
                {

                    if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    {
                        Vector3[] points = new Vector3[2];
                        points[0] = previous;
                        // The line end uses the mouse position, not the touch position, placed 10
                        // units in front of the camera by ScreenToWorldPoint.
                        points[1] = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
                        line.GetComponent<LineRenderer>().SetPositions(points);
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

                        else { setpink(); }
                        Destroy(lineobj);
                        lineobj = Instantiate(line);
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        // A lifted touch starts checkfound, which resets the trace.
                        StartCoroutine(checkfound());
                    }
                }

            }

        }

    }
    /// <summary>
    /// After 0.2 seconds, empties the word, clears firstline and destroys the tile segments, so the
    /// next touch starts a new trace.
    /// </summary>
    IEnumerator checkfound()
    {
        yield return new WaitForSeconds(0.2f);
        currentword = string.Empty;
        firstline = false;
        for (int j = 0; j < perlinelist.Count; j++)
        {
            DestroyImmediate(perlinelist[j], true);
        }
    }
    /// <summary>
    /// Waits 2 seconds, then starts loading the scene with the given build index asynchronously.
    /// </summary>
    IEnumerator LoadAsynchronously(int scene)
    {
        Debug.Log("here load");
        yield return new WaitForSeconds(2.0f);
        var operation = SceneManager.LoadSceneAsync(scene);
        yield return null;
    }
    /// <summary>
    /// Colours the pointer line template in the same way as Clickcontrollevel3's set* methods;
    /// Update calls one of them before each copy.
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
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.5f, .9f, 1f, 1f);
        line.GetComponent<LineRenderer>().startColor = new Color(0.5f, .9f, 1f, 1f);
        line.GetComponent<LineRenderer>().endColor = new Color(0.5f, .9f, 1f, 1f);


    }
    public void setyellow()
    {
        Debug.Log("yellow");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.9f, .9f, .4f, 1f);
        line.GetComponent<LineRenderer>().startColor = new Color(0.9f, .9f, .4f, 1f);
        line.GetComponent<LineRenderer>().endColor = new Color(0.9f, .9f, .4f, 1f);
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
    /// The *col handlers only store the colour index, which takes effect when the next line is
    /// drawn.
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
        color = 1;
    }
    public void setyellowcol()
    {
        Debug.Log("yellow");
        color = 2;
    }
}
