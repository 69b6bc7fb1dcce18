using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Level manager; holds the static state shared with every letter instance: the word being built,
/// the found flags, the coins, the line colour and the drawn segments.
/// </summary>
public class GMScriptlevel5 : MonoBehaviour
{
    public static string currentword;             //Current built word
    public GameObject BuyPanel;
    public GameObject Notificationpanel;
    public Text showword;                         //Ui test to show curreent built word
	/// <summary>
	/// Set when the target word is matched; Update then fills the board and sets the matching done
	/// flag.
	/// </summary>
	public static bool fourletterword;            //Whether the four letter bomus word was found
    public static bool threeletterword;           //Whether the three letter bomus word was found
    public static bool fiveletterword;            //Whether the five letter bomus word was found
    public GameObject[] fourletters;              //bomus word chackboard block to be changed after found refrence to four letter word
    public GameObject[] threeletters;             //bomus word chackboard block to be changed after found refrence to three letter word
    public GameObject[] fiveletters;              //bomus word chackboard block to be changed after found refrence to five letter word
    /// <summary>
    /// True once the board shows the word, or once its hints run out in Hintreveal.
    /// </summary>
    public static bool fourletterworddone;        //Whether four letter bonus word found
    public static bool threeletterworddone;       //Whether three letter bonus word found
    public static bool fiveletterworddone;        //Whether five letter bonus word found
    public static Vector3 previous;               //Position of last letter plotted on screen
    /// <summary>
    /// False until the first letter of a drag; while true, Update draws a line from the last letter
    /// to the touch.
    /// </summary>
    public static bool firstline;                 //Whether a word is being drawn

    public GameObject[] Letters;                  //Letter on wheel animator to be played on shuffle



    public GameObject[] fourletterHints;          //ChakBoard four letter word to bselected as hints
    public string[] fourletterhinthintis;         //four letter words to be replaced
    public GameObject[] threeletterHints;         //ChakBoard three letter word to bselected as hints
    public string[] threeletterhinthintis;        //three letter words to be replaced
    public GameObject[] fiveletterHints;          //ChakBoard five letter word to bselected as hints
    public string[] fiveletterhinthintis;         //five letter words to be replaced

    public static int threehintcount;             //Number of three letter hints left
    public static int fourhintcount;              //Number of four letter hints left
    public static int fivehintcount;              //Number of five letter hints left

    public GameObject line;
    public Material chalkpowder;
	public Button hintbutton;				      //Button to call Hintreveal
	public Button cluebutton;				      //Buttonto call Cluereveal
    public Text currency;					      //UI text to show currency 
    public Texture ofline;
    public static int coins;					      //Currency
    public static int color;				      //color of line 0 white
    private GameObject lineobj;                   //copy of line last drawn

    public List<string> extrawords = new List<string>();
    /// <summary>
    /// Static working copy of extrawords; found words are removed, so the Count left drives
    /// progress and stars.
    /// </summary>
    public static List<string> extrawordslist = new List<string>();
    public static List<GameObject> perlinelist = new List<GameObject>();
    private int cluecount;                        //Number of clues to be shwon
    public  string[] cluehints;                   //Clue string
    public Text cluehinttext;
    void Start()
    {
        Clickcontrollevel5.openlevel = PlayerPrefs.GetInt("openlevel");
        currentword = string.Empty;
        fourletterword = false;
        threeletterword = false;
        fiveletterword = false;
        fourletterworddone = false;
        threeletterworddone = false;
        fiveletterworddone = false;
        // Hints are revealed from the last array index down; each count is the number of reveals
        // left.
        threehintcount = threeletterhinthintis.Length;
        fourhintcount = fourletterhinthintis.Length;
        fivehintcount = fiveletterhinthintis.Length;
        firstline = false;
        color = 0;
        BuyPanel.SetActive(false);
        Notificationpanel.SetActive(true);
        cluecount = cluehints.Length;
        // The static list outlives scene reloads, so it is cleared before refilling or a replay
        // would double it.
        extrawordslist.Clear();
        for (int i = 0; i < extrawords.Count; i++)
        {
            extrawordslist.Add(extrawords[i]);
        }
        coins = PlayerPrefs.GetInt("Currency");
        // Stands for no letter reached yet; the first letter of a drag replaces it.
        previous = new Vector3(-1, -1, -1);
    }

    public void Cluereveal()
    {		
        // Each clue costs 25 coins; with fewer coins the buy panel opens instead.
        if (coins >= 25) {

			if (cluecount == 0) {
				cluebutton.interactable = false;
			}
            else
				cluebutton.interactable = true;
			
			if (!threeletterworddone || !fourletterworddone || !fiveletterworddone) {
				if (cluecount != 0) {
					// Clues are shown from the end of the array toward the start.
					cluehinttext.text = cluehints [cluecount - 1];

					cluecount--;
                    coins = coins - 25;
                    if(coins<0)
                    {
                        coins = 0;
                    }
					if (cluecount == 0) {
						cluebutton.interactable = false;
					} else
						cluebutton.interactable = true;
				} else {
					cluehinttext.text = string.Empty;
				}
			}
			if (threeletterworddone && fourletterworddone && fiveletterworddone) {
				cluebutton.interactable = false;
			}
		} else {
            BuyPanel.SetActive(true);
		}
    }

    /// <summary>
    /// Reveals one letter-board block for the first unfinished word, three letters before four
    /// before five, for 25 coins.
    /// </summary>
    public void Hintreveal()
    {
        if (coins >= 25)
        {
            hintbutton.interactable = true;
			if(threehintcount==0 && fourhintcount == 0 && fivehintcount == 0)
				hintbutton.interactable= false;
            if (!threeletterworddone)
            {
                if (threehintcount != 0)
                {
                    threeletterHints[threehintcount - 1].GetComponent<TextMesh>().text = threeletterhinthintis[threehintcount - 1];
                    threehintcount--;
                    coins = coins - 25;
                    if (coins < 0)
                    {
                        coins = 0;
                    }
                }
            }
            else if (!fourletterworddone)
            {
                if (fourhintcount != 0)
                {
                    fourletterHints[fourhintcount - 1].GetComponent<TextMesh>().text = fourletterhinthintis[fourhintcount - 1];
                    fourhintcount--;
                    coins = coins - 25;
                    if (coins < 0)
                    {
                        coins = 0;
                    }
                }
            }
            else if (!fiveletterworddone)
            {
                if (fivehintcount != 0)
                {
                    fiveletterHints[fivehintcount - 1].GetComponent<TextMesh>().text = fiveletterhinthintis[fivehintcount - 1];
                    fivehintcount--;
                    coins = coins - 25;
                    if (coins < 0)
                    {
                        coins = 0;
                    }
                }
            }
            // Running out of hints counts as finding that word, which can end the level through
            // hining in Clickcontrollevel5.
            if (threehintcount == 0)
                threeletterworddone = true;
            if (fourhintcount == 0)
                fourletterworddone = true;
            if (fivehintcount == 0)
                fiveletterworddone = true;
			if (threeletterworddone && fourhintcount==0 && fivehintcount ==0)
				hintbutton.interactable = false;
			if (fourletterworddone && threehintcount==0 && fivehintcount ==0)
				hintbutton.interactable = false;
			if (fiveletterworddone && threehintcount==0 && fourhintcount ==0)
				hintbutton.interactable = false;
			if(threeletterworddone && fourletterworddone && fiveletterworddone)
			{
				hintbutton.interactable = false;
			}
		} else {
            BuyPanel.SetActive(true);
		}
    }

    /// <summary>
    /// Resetting the bool before setting it lets the animation start again even when it was already
    /// on.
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
    /// Make the sliding effect 



    IEnumerator Stopanim()
    {
        int i = 0;
        yield return new WaitForSeconds(1);
        string first = Letters[0].GetComponent<TextMesh>().text;
        for (i=0; i< Letters.Length - 1; i++)
        {
            Letters[i].GetComponent<TextMesh>().text = Letters[i + 1].GetComponent<TextMesh>().text;
        }
        Letters[Letters.Length - 1].GetComponent<TextMesh>().text = first;
        i = 0;
        while (i < Letters.Length)
        {
            Animator anim = Letters[i].GetComponent<Animator>();
            anim.SetBool("shuffle", false);
            i++;
        }
        yield return new WaitForSeconds(0);
    }
    void Update()
    {
        showword.text = currentword;                         //Show current word formed
        if (coins < 0)                                    //Set currency to 0 if negatie
        {
            coins = 0;
        }


        // Coins are saved every frame, so any change, such as hint costs, persists at once.
        PlayerPrefs.SetInt("Currency", coins);
        // four letter word 
        if (!fourletterworddone && fourletterword) 
        {
            for (int i = 0; i < 4; i++)
            {
                // Reads the letters from currentword, so it must run before currentword is cleared
                // and while it still holds the matched word.
                fourletters[i].GetComponent<TextMesh>().text = currentword[i] + string.Empty;
            }
            fourletterworddone = true;
            currentword = string.Empty;
        }
        // three letter word 
        if (!threeletterworddone && threeletterword)
        {
            for (int i = 0; i < 3; i++)
            {
                threeletters[i].GetComponent<TextMesh>().text = currentword[i] + string.Empty;
            }
            currentword = string.Empty;
            threeletterworddone = true;
        }
        if (!fiveletterworddone && fiveletterword)
        {
            for (int i = 0; i < 5; i++)
            {
                fiveletters[i].GetComponent<TextMesh>().text = currentword[i] + string.Empty;
            }
            currentword = string.Empty;
            fiveletterworddone = true;
        }
        if (fourletterworddone && threeletterworddone && fiveletterworddone)
        {
        }
        else if (firstline)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                {

                    Vector3[] points = new Vector3[2];
                    points[0] = previous;
                    // Uses the mouse position, which Unity sets from the first touch; z = 10 puts
                    // the point ten units in front of the camera.
                    points[1] = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
                    line.GetComponent<LineRenderer>().SetPositions(points);
                    if (color == 0)
                    {
                        this.setwhite();
                    }
                    else if (color == 1)
                    {
                        this.setblue();
                    }
                    else if (color == 2)
                    {
                        this.setyellow();
                    }
                    else
                    {
                        this.setpink();
                    }


                    // A new line object is made for each active touch every frame, and the one from
                    // before is removed.
                    Destroy(lineobj);
                    lineobj = Instantiate(line);
                }
                else if (t.phase == TouchPhase.Ended)
                {
                    // Lifting the finger ends the drag after a short delay, letting the last
                    // letter's checkword start first.
                    StartCoroutine(checkfound());
                }
            }
        }

    }

	IEnumerator checkfound()
	{
		yield return new WaitForSeconds (.2f);
		currentword = string.Empty;
		firstline = false;
		for (int i = 0; i < perlinelist.Count; i++) {
			DestroyImmediate (perlinelist[i], true);
		}
	}


	/// <summary>
	/// Waits two seconds before loading that scene in the background.
	/// </summary>
	IEnumerator LoadAsynchronously (int scene)
	{
        Debug.Log("here load");
        yield return new WaitForSeconds(2);
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
        yield return null;
	}

    public void setpink()
    {
        Debug.Log("pink");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(1, 0.75f, 0.75f, 1);
        line.GetComponent<LineRenderer>().startColor = new Color(1, 0.75f, 0.75f, 1);
        line.GetComponent<LineRenderer>().endColor = new Color(1, 0.75f, 0.75f, 1);
    }

    public void setblue()
    {
        Debug.Log("blue");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.50f, 0.90f, 1.00f, 1);
        line.GetComponent<LineRenderer>().startColor = new Color(0.50f, 0.90f, 1.00f, 1);
        line.GetComponent<LineRenderer>().endColor = new Color(0.50f, 0.90f, 1.00f, 1);

    }

    public void setyellow()
    {
        Debug.Log("yellow");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = new Color(0.90f, 0.90f, 0.40f, 1);
        line.GetComponent<LineRenderer>().startColor = new Color(0.90f, 0.90f, 0.40f, 1);
        line.GetComponent<LineRenderer>().endColor = new Color(0.90f, 0.90f, 0.40f, 1);
    }

    public void setwhite()
    {
        Debug.Log("white");
        line.GetComponent<LineRenderer>().material = chalkpowder;
        line.GetComponent<LineRenderer>().sharedMaterial.color = Color.white;
        line.GetComponent<LineRenderer>().startColor = Color.white;
        line.GetComponent<LineRenderer>().endColor = Color.white;
    }


    ///color select functiosn
    public void setwhitecol()
    {
        Debug.Log("white");
        // Colour codes: 0 white, 1 blue, 2 yellow, any other value pink.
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
