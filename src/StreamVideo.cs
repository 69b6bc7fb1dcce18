using UnityEngine;

public class StreamVideo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Adds 5 coins before opening the video link, whether or not the video is watched.
    /// </summary>
    public void Playvideo()
    {
        int coins = PlayerPrefs.GetInt("Currency")+5;
        PlayerPrefs.SetInt("Currency", coins);
        Application.OpenURL("https://youtu.be/bA4-FRJ5afc");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
