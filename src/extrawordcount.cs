using UnityEngine;

/// <summary>
/// Holds a per-object count; nothing in these scripts reads or writes it.
/// </summary>
public class extrawordcount : MonoBehaviour
{
    public int exraword;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
