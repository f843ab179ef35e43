/*
 * Waits seven seconds after start, then loads the scene at build index 1.
 */
using UnityEngine;

public class spleshscript : MonoBehaviour
{
    void Start()
    {
        Invoke("Splesh", 7f);
    }

    void Update()
    {
        
    }

    public void Splesh()
    {
        Application.LoadLevel(1);
    }
}
