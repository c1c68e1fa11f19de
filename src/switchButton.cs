/*
 * Button handlers that load the "main" or "main 2" scene, or hide the switch_bg panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class switchButton : MonoBehaviour
{
    public GameObject switch_bg;
    public void transportButton()
    {
        SceneManager.LoadScene("main");
    }
    public void hideButton()
    {
        SceneManager.LoadScene("main 2");
    }
    public void closeButton()
    {
        switch_bg.SetActive(false);
    }
}
