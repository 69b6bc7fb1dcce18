/*
 * Mutes or unmutes a set of audio sources by disabling or enabling them, and keeps the choice in a
 * static flag.
 */
using UnityEngine;

public class enablesound : MonoBehaviour
{

    public GameObject mute, unmute;
    public AudioSource[] audi;
    /// <summary>
    /// Static, so the choice survives scene loads. Start reapplies it to this scene's sources and
    /// shows only the button that matches it.
    /// </summary>
    public static bool ismute;
    // Start is called before the first frame update
    void Start()
    {
        if (ismute)
        {
            for(int i = 0; i< audi.Length; i++)
            {
                audi[i].enabled = false;
            }
            unmute.SetActive(true);
            mute.SetActive(false);
        }
        else
        {
            for (int i = 0; i < audi.Length; i++)
            {
                audi[i].enabled = true;
            }
            unmute.SetActive(false);
            mute.SetActive(true);
        }
    }

    /// <summary>
    /// These methods change only the flag and the sources; they do not swap the mute and unmute
    /// buttons.
    /// </summary>
    public void setmute()
    {
        ismute = true;
        for (int i = 0; i < audi.Length; i++)
        {
            audi[i].enabled = false;
        }
    }
    public void setunmute()
    {
        ismute = false;
        for (int i = 0; i < audi.Length; i++)
        {
            audi[i].enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
