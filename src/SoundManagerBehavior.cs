/*
 * Plays letter, correct and wrong sounds loaded by path from Resources through this object's
 * AudioSource.
 */
using UnityEngine;

public class SoundManagerBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Linear rolloff with a 10000 minimum distance keeps playback at full volume at any normal
        // camera distance.
        audio.rolloffMode = AudioRolloffMode.Linear;
        audio.minDistance = 10000;
        audio.maxDistance = 1000000;
	}

	// Update is called once per frame
	void Update () {
	}

    public void PlayLetter(string letter, int voice)
    {
        var clip = Resources.Load("LetterSounds/" + GameController.Voices[voice] + "/" + letter) as AudioClip;
        audio.PlayOneShot(clip);
    }

    public void PlayCorrect()
    {
        var clip = Resources.Load("Correct") as AudioClip;
        audio.PlayOneShot(clip);
    }

    public void PlayWrong()
    {
        var clip = Resources.Load("Wrong") as AudioClip;
        audio.PlayOneShot(clip);
    }
}
