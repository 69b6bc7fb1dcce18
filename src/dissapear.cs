using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes its GameObject right after startup; WaitForSeconds(0) still defers the Destroy by at
/// least one frame.
/// </summary>
public class dissapear : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(diss());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator diss()
    {
        yield return new WaitForSeconds(0);
        Destroy(gameObject);
    }
}
