using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides its GameObject three seconds after it first starts.
/// </summary>
public class dissapearinseconds : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(diss());
    }

    IEnumerator diss()
    {
        yield return new WaitForSeconds(3);
        // Deactivates rather than destroys, so the object can be shown again; Start does not run a
        // second time, so the timer will not restart.
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
