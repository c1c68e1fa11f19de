/*
 * Compares a version text downloaded at start with v. When they differ, it shows the update button
 * and loads a change log into logText, and showLog flips the log panel on or off. The log request
 * starts only from inside the first coroutine, after a mismatch is seen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class checkUpdate : MonoBehaviour {

    public GameObject button;
    public string v;

    public GameObject log;
    public Text logText;

	void Start () {
        StartCoroutine(SendGet());
	}

    IEnumerator SendGet()
    {
        WWW getData = new WWW("http://updates.example/test/getv.txt");
        yield return getData;

        // A failed download leaves everything as it was.
        if (getData.error != null)
        {
        }
        else if(getData.text != v)
        {
            button.SetActive(true);
            StartCoroutine(getLog());
        }
    }

    IEnumerator getLog()
    {
        WWW getData = new WWW("http://updates.example/test/log.txt");
        yield return getData;

        if (getData.error != null)
        {
        }
        else
        {
            logText.text = getData.text;
        }
    }

    public void showLog()
    {
        if(log.activeSelf)
        {
            log.SetActive(false);
        }
        else
        {
            log.SetActive(true);
        }
    }
}
