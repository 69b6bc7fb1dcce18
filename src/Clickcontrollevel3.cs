/*
 * Handles one letter tile of a word-tracing puzzle. As the pointer passes over the tile, its
 * letter is appended to the word kept in GMScriptlevel3's static fields and a chalk line is drawn
 * from the previous tile. The growing word is then checked against a bonus-word list, a
 * three-letter answer and a two-letter answer, with coins, popups and line clean-up after each
 * check. Once both answers are marked done, checkover shows the completion panel, awards one to
 * three stars from the share of bonus words found, and saves stars and the unlocked level in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Clickcontrollevel3 : MonoBehaviour
{
    public AudioSource aud;
    public GameObject center;
    public AudioClip chalk;
    public GameObject perline;
    public string threefinalworld, twofinalworld;
    private GameObject lineobj;
    public GameObject popup;
    public Text popuptext;
    public GameObject matka, Notificationpanel, BuyPanel;
    public Material chalkpowder;
    public GameObject Gamecomplete;
    public GameObject star1, star2, star3;
    /// <summary>
    /// Level number used in the PlayerPrefs keys written by checkover; level 3 saves under "stars3"
    /// and unlocks level 4.
    /// </summary>
    public int level;
    public Text countextra;
    public static int openlevel;
    public Slider extrawords;
    /// <summary>
    /// Number of bonus words in the level. Update and checkover compare it with the remaining
    /// GMScriptlevel3.extrawordslist count; at 0, checkover grants all three stars.
    /// </summary>
    public int extrawordcounting;
    /// <summary>
    /// Static, so one value is shared by every tile. Each tile's Start resets it, and hining sets
    /// it, so hining starts checkover from one tile only.
    /// </summary>
    public static bool checkedifover;
    // Start is called before the first frame update
    void Start()
    {
        Gamecomplete.SetActive(false);
        extrawords.value = 0;
        countextra.text = string.Empty;
        checkedifover = false;

    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of bonus words already found, e.g. 4 bonus words with 1 left gives (4-1)/4 =
        // 0.75. When extrawordcounting is 0 it divides by 1 and gives 0.
        var value = (float)(extrawordcounting - GMScriptlevel3.extrawordslist.Count) / Mathf.Max(extrawordcounting, 1);
        extrawords.value = Mathf.Clamp01(value);
        countextra.text = string.Empty + (extrawordcounting - GMScriptlevel3.extrawordslist.Count) + " / " + extrawordcounting;
        // Polled every frame, so the level also ends when both words were completed by hints
        // rather than by tracing.
        hining();
    }
    void OnMouseEnter()
    {
        if (!Notificationpanel.activeSelf && !BuyPanel.activeSelf)
        {
            Debug.Log("Click worked");
            string letter = GetComponent<TextMesh>().text;
            Debug.Log("Text is" + letter);
            // A letter already in the word is skipped, so moving back over a tile adds nothing and
            // no word can use the same letter twice.
            if (!GMScriptlevel3.currentword.Contains(letter))
            {
                GMScriptlevel3.currentword = GMScriptlevel3.currentword + letter; Debug.Log("Current word is" + GMScriptlevel3.currentword);
                StartCoroutine(checkword());
            }

            // Entering a tile after both words are done also starts checkover, beside the poll in
            // hining, unless it already ran.
            if (GMScriptlevel3.twoletterworddone && GMScriptlevel3.threeletterworddone && !checkedifover)
            {
                StartCoroutine(checkover());
            }
        }
    }
    public void hining()
    {
        if (!checkedifover && GMScriptlevel3.twoletterworddone && GMScriptlevel3.threeletterworddone )
        {
            // Stops only this tile's checkword coroutines, so their later steps, such as clearing
            // the word or hiding the popup, do not run during the completion sequence.
            StopAllCoroutines();
            checkedifover = true;
            StartCoroutine(checkover());
        }
    }
    /// <summary>
    /// Runs once per added letter. It draws the segment to this tile, waits half a second, and then
    /// tests the current word as a bonus word and as the three- or two-letter answer. Several can
    /// overlap, one per traced tile, and each one reads the shared word as it stands after its own
    /// waits.
    /// </summary>
    IEnumerator checkword()
    {
        if (GMScriptlevel3.twoletterworddone && GMScriptlevel3.threeletterworddone && !checkedifover)
        { StartCoroutine(checkover());     }
        bool found = false;
        if (!GMScriptlevel3.threeletterworddone || !GMScriptlevel3.twoletterworddone)
        {
            Debug.Log("firstline is: " + GMScriptlevel3.firstline);
            Vector3[] points = new Vector3[2];
            points[0] = new Vector3(center.transform.position.x, center.transform.position.y, 0);
            points[1] = GMScriptlevel3.previous;
            // From the second letter on, the segment runs from this tile's centre to the previous
            // tile. Positions and colour are set on the perline template first, because
            // Instantiate copies it as it is at that moment.
            if (GMScriptlevel3.firstline)
            {
                perline.GetComponent<LineRenderer>().SetPositions(points);
                if (GMScriptlevel3.color == 0)
                {
                    setwhite();
                }
                else if (GMScriptlevel3.color == 1)
                {
                    setblue();
                }
                else if (GMScriptlevel3.color == 2)
                {
                    setyellow();
                }
                else { setpink(); }
                lineobj = Instantiate(perline, transform);
                // Moving previous to this tile makes the next letter's segment, and
                // GMScriptlevel3's pointer line, start here.
                GMScriptlevel3.previous = center.transform.position;
                aud.clip = chalk; aud.Play();
                GMScriptlevel3.perlinelist.Add(lineobj);
                Debug.Log("added line, count is: " + GMScriptlevel3.perlinelist.Count);
            }
            // The first letter draws nothing; it only records the start point and sets firstline,
            // so later letters draw from it.
            if (!GMScriptlevel3.firstline)
            {
                GMScriptlevel3.previous = center.transform.position;
                GMScriptlevel3.firstline = true;
            }
            yield return new WaitForSeconds(0.5f);
            // A bonus word must match as a whole string. It is removed from the shared list so it
            // cannot score twice, which also raises the progress fraction in Update, and it pays 5
            // coins.
            for (int i = 0; i < GMScriptlevel3.extrawordslist.Count; i++)
            {
                if (GMScriptlevel3.currentword == GMScriptlevel3.extrawordslist[i])
                {
                    found = true; matka.SetActive(true);
                    GMScriptlevel3.coins = GMScriptlevel3.coins + 5;
                    GMScriptlevel3.extrawordslist.Remove(GMScriptlevel3.extrawordslist[i]);
                    popup.SetActive(true); popuptext.text = "Extra word!";
                    break;
                }
            }
        }
        // After a bonus word, the trace resets half a second later: the word is emptied, firstline
        // is cleared and every recorded segment is destroyed.
        if (found)
        {
            yield return new WaitForSeconds(0.5f); matka.SetActive(false);
            GMScriptlevel3.currentword = string.Empty;
            found = false;
            GMScriptlevel3.firstline = false;
            for (int j = 0; j < GMScriptlevel3.perlinelist.Count; j++)
            {
                DestroyImmediate(GMScriptlevel3.perlinelist[j], true);
            }
        }
        // With three letters, the word is compared with threefinalworld while that answer is open.
        // If the answer is already done, the trace is only cleared after half a second.
        if (GMScriptlevel3.currentword.Length == 3)
        {
            if (!GMScriptlevel3.threeletterworddone)
            {
                if (!GMScriptlevel3.threeletterword)
                {
                    if (GMScriptlevel3.currentword == threefinalworld)
                    {
                        // Only the matched flag is set and the word is left in place.
                        // GMScriptlevel3.Update copies its letters into the answer slots on its
                        // next frame, then marks the answer done and empties the word.
                        GMScriptlevel3.threeletterword = true;
                        GMScriptlevel3.coins = GMScriptlevel3.coins + 10;
                        popup.SetActive(true); popuptext.text = "Amazing!";

                        GMScriptlevel3.firstline = false;
                        for (int j = 0; j < GMScriptlevel3.perlinelist.Count; j++)
                        {
                            DestroyImmediate(GMScriptlevel3.perlinelist[j], true);
                        }
                        if (GMScriptlevel3.twoletterworddone && GMScriptlevel3.threeletterworddone)
                        { StartCoroutine(checkover()); }
                    }
                    else
                    {
                        // A wrong three-letter word costs 1 coin, never taking the balance below
                        // 0, and the trace restarts.
                        GMScriptlevel3.currentword = string.Empty;
                        if (GMScriptlevel3.coins > 0) { GMScriptlevel3.coins = GMScriptlevel3.coins - 1; }
                        GMScriptlevel3.firstline = false;
                        for (int j = 0; j < GMScriptlevel3.perlinelist.Count; j++)
                        {
                            DestroyImmediate(GMScriptlevel3.perlinelist[j], true);
                        }

                    }
                }
            }
            else
            {
                // This answer is already on the board, so the trace scores nothing; if the other
                // answer is done too, the completion sequence is started here as well.
                if (GMScriptlevel3.twoletterworddone && !checkedifover)
                { StartCoroutine(checkover()); }
                yield return new WaitForSeconds(0.5f);
                GMScriptlevel3.currentword = string.Empty;
                GMScriptlevel3.firstline = false;
                for (int j = 0; j < GMScriptlevel3.perlinelist.Count; j++)
                {
                    DestroyImmediate(GMScriptlevel3.perlinelist[j], true);
                }

            }
        }
        // A pair of letters that does not match twofinalworld gets no penalty and is kept. The
        // trace can then go on to a third letter, which the three-letter check judges.
        if (GMScriptlevel3.currentword.Length == 2)
        {
            if (!GMScriptlevel3.twoletterworddone)
            {
                if (!GMScriptlevel3.twoletterword)
                {
                    if (GMScriptlevel3.currentword == twofinalworld)
                    {
                        GMScriptlevel3.twoletterword = true;
                        GMScriptlevel3.coins = GMScriptlevel3.coins + 15;
                        popup.SetActive(true); popuptext.text = "Jackpot!";

                        GMScriptlevel3.firstline = false;
                        for (int j = 0; j < GMScriptlevel3.perlinelist.Count; j++)
                        {
                            DestroyImmediate(GMScriptlevel3.perlinelist[j], true);
                        }
                        if (GMScriptlevel3.threeletterworddone && GMScriptlevel3.twoletterworddone)
                        { StartCoroutine(checkover()); }
                    }
                }
            }
            else
            {
                if (GMScriptlevel3.threeletterworddone && !checkedifover)
                { StartCoroutine(checkover()); }
                yield return new WaitForSeconds(0.5f);
                GMScriptlevel3.currentword = string.Empty;
                GMScriptlevel3.firstline = false;
                for (int j = 0; j < GMScriptlevel3.perlinelist.Count; j++)
                {
                    DestroyImmediate(GMScriptlevel3.perlinelist[j], true);
                }

            }
        }
        // Every path ends by hiding the popup after 1.5 more seconds, unless hining stopped this
        // coroutine first.
        yield return new WaitForSeconds(1.5f); popup.SetActive(false);
    }
    /// <summary>
    /// After 1 second, shows the completion panel with one star, then adds further stars one second
    /// apart and saves the result.
    /// </summary>
    public IEnumerator checkover()
    {
        Debug.Log("home openlevel" + PlayerPrefs.GetInt("openlevel"));

        yield return new WaitForSeconds(1.0f); Gamecomplete.SetActive(true);
        Debug.Log("Level is" + level);
        Debug.Log("Lvel 1 home");
        int starcount = 1;
        Debug.Log("gamecom");
        star1.SetActive(true);
        // With bonus words, star 2 needs more than 10% found and star 3 needs all of them. For
        // example, 5 bonus words with 1 found gives 0.2 and 2 stars, while all 5 found gives 1 and
        // 3 stars.
        if (extrawordcounting > 0)
        {
            if (extrawords.value > .1f)
            {
                yield return new WaitForSeconds(1f);
                star2.SetActive(true); starcount++;
            }
            if (extrawords.value == 1)
            {
                yield return new WaitForSeconds(1f);
                star3.SetActive(true); starcount++;
            }
        }
        else
        {
            yield return new WaitForSeconds(1f);
            star2.SetActive(true); starcount++;
            yield return new WaitForSeconds(1f);
            star3.SetActive(true); starcount++;

        }

        // Stores the star count under "stars" plus the level number, replacing any earlier value.
        PlayerPrefs.SetInt("stars" + level, starcount);
        Debug.Log("stars " + " set in level" + level + "is" + starcount);
        // The unlocked level only rises, so replaying an earlier level leaves a higher stored
        // value as it is.
        int levelup = PlayerPrefs.GetInt("openlevel");
        if (levelup < (level + 1))
        {
            PlayerPrefs.SetInt("openlevel", (level + 1));
        }
        Debug.Log("Level cleared now openlevel is " + PlayerPrefs.GetInt("openlevel"));

        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Each set* method assigns chalkpowder to the perline template and colours it, so the next
    /// Instantiate in checkword copies that colour. Setting sharedMaterial.color changes the
    /// chalkpowder material itself, and so every renderer that uses it.
    /// </summary>
    public void setpink()
    {
        Debug.Log("pink");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(1f, 0.75f, 0.75f, 1f);
        perline.GetComponent<LineRenderer>().startColor = new Color(1f, 0.75f, 0.75f, 1f);
        perline.GetComponent<LineRenderer>().endColor = new Color(1f, 0.75f, 0.75f, 1f);


    }
    public void setblue()
    {
        Debug.Log("blue");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.5f, .9f, 1f, 1f);
        perline.GetComponent<LineRenderer>().startColor = new Color(0.5f, .9f, 1f, 1f);
        perline.GetComponent<LineRenderer>().endColor = new Color(0.5f, .9f, 1f, 1f);


    }
    public void setyellow()
    {
        Debug.Log("yellow");
        perline.GetComponent<LineRenderer>().material = chalkpowder;
        perline.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.9f, .9f, .4f, 1f);
        perline.GetComponent<LineRenderer>().startColor = new Color(0.9f, .9f, .4f, 1f);
        perline.GetComponent<LineRenderer>().endColor = new Color(0.9f, .9f, .4f, 1f);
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
