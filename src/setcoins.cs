using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors the saved coin balance on screen, reading it each frame so changes from any script show
/// up.
/// </summary>
public class setcoins : MonoBehaviour
{
    public Text currency;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        currency.text = PlayerPrefs.GetInt("Currency")+"";
    }
}
