/*
 * Switches between the scenes "score" and "score 2". Start picks one of two captions from the
 * active scene's name, and each click loads whichever of the two is not active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class chooseBoardButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (SceneManager.GetActiveScene().name == "score")
        {
            GetComponent<Text>().text = "躲避模式";
        }
        else
        {
            GetComponent<Text>().text = "运输模式";
        }
	}
	
	public void clickButton()
    {
        if(SceneManager.GetActiveScene().name == "score")
        {
            SceneManager.LoadScene("score 2");
        }
        else
        {
            SceneManager.LoadScene("score");
        }
    }
}
