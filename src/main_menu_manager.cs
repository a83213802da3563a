using UnityEngine;
using UnityEngine.SceneManagement;


public class main_menu_manager : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // check input
        if(Input.anyKey){
            // Input.anyKey is also true for mouse buttons, so a click loads the first scene as
            // well.
            SceneManager.LoadScene("1st_scene");
        }
    }
}
