/*
 * Shows each hand object in list order for three seconds, one at a time, starting when the scene
 * starts, and leaves them all hidden at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class navigation : MonoBehaviour
{
    public List<GameObject> hand;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(placehands());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator placehands()
    {
        for (int i = 0; i < hand.Count; i++)
        {
            hand[i].SetActive(true);
            yield return new WaitForSeconds(3f);
            hand[i].SetActive(false);     
        }
        yield return new WaitForSeconds(0f);
    }
}
