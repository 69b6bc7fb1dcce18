/*
 * Handles sharing and outbound links from a menu. The share button waits for the end of the frame,
 * then builds an Android send intent that carries the subject and body as plain text, wraps it in
 * a chooser titled "Share Via" and starts it from Unity's current activity. The Android Java
 * classes exist only on Android. Each of the other methods opens one fixed web page in the device
 * browser.
 */
using UnityEngine;
using System.Collections;

public class ShareAndRate : MonoBehaviour {
    string subject = "Hey, guys check this out!!";
    /// <summary>
    /// The shared body text is the game's store listing address, which RateUs also opens.
    /// </summary>
    string body = "https://play.google.com/store/apps/details?id=com.examplestudio.wordfox";

    public void OnAndroidTextSharingClick () {
        StartCoroutine(ShareAndroidText());
      
    }

    IEnumerator ShareAndroidText()
    {
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call ("startActivity", jChooser);
    }

    public void Unovideo()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=dicgjskLVJc");
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.wordfox");
    }

    public void Ads()
    {
        Application.OpenURL("https://www.ads.example");
    }

    public void Similarapps()
    {
        Application.OpenURL("https://play.google.com/store/search?q=examplestudio");
    }
}
