/*
 * Plays the attached AudioSource when it gets the play message that the enemies send to boomSound.
 */
using UnityEngine;

public class playMusic : MonoBehaviour {

    private AudioSource boom;

    // Use this for initialization
    void Start () {
        boom = GetComponent<AudioSource>(); 

	}

    void play()
    {
        boom.Play();
    }
}
