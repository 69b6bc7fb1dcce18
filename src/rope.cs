/*
 * Holds a Rigidbody2D and calls GenerateRope, whose body is empty, at start.
 */
using UnityEngine;

public class rope : MonoBehaviour
{
    public Rigidbody2D link;

    void Start()
    {
        GenerateRope();
    }

    void GenerateRope()
    {
    }
}
