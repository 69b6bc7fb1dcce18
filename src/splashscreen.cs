using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splashscreen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(loadscreen());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator loadscreen()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadSceneAsync(1);
    }
}
