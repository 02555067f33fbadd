/*
 * Creates one background music object that persists across scene loads and plays clips back to
 * back.
 */
using UnityEngine;

public class MusicManage : MonoBehaviour
{
	public static MusicManage instance;
	public AudioClip[] audclip;

	bool playNow;

    GameObject song;

	// Use this for initialization
	void Start () {
        if ((PlayerPrefs.GetString("Musique") == "oui") && (GameObject.FindWithTag("musiqueSong") == null))
        {
            song = Instantiate(Resources.Load("Musique")) as GameObject;
            DontDestroyOnLoad(song);

            StartAudio();
        }

	}

	void StartAudio()
	{
		// The integer overload of Random.Range excludes its maximum, so rand is 0 or 1.
		int rand = UnityEngine.Random.Range(0,2);

		if (rand == 2)
        {
			rand = 1;
		}

        if(!song.audio.isPlaying)
        {

            song.audio.clip = audclip[rand];
            song.audio.Play();
        }

		// Reschedules itself for just after the current clip ends, so a new clip is picked only
		// once playback has stopped.
		Invoke("StartAudio",(song.audio.clip.length+0.5f));

	}

}
