using System.Collections;
using UnityEngine;

public class game_1_poof : MonoBehaviour
{

    void Start() 
    {
        // destroy poof after some seconds
        StartCoroutine("DestroyObject");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Removes the object one second after it starts.
    /// </summary>
    IEnumerator DestroyObject() 
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);

    }

}
