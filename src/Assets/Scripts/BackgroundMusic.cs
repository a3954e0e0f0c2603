/*
 * If MusicOn is "True" or unset, PlayMusic starts after 3–8 s and repeats at an interval drawn
 * once, at Start, from soundTimeMin–soundTimeMax.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour 
{
	public AudioClip[] bg;
	public float soundTimeMin = 18;
	public float soundTimeMax = 50;
	
	void Start () 
	{
        if (PlayerPrefs.GetString("MusicOn", "True") == "True")
        {

            InvokeRepeating("PlayMusic", Random.Range(3f, 8f), Random.Range(soundTimeMin, soundTimeMax));
        }
    }
	void PlayMusic(){
		if(!audio.isPlaying && !Global.isPause && !Global.isSucess && !Global.attack)
		{

            if (bg.Length > 0)
            {
                audio.Stop();
                // The int Range overload excludes its max, so any index from 0 to Length-1 can be
                // chosen.
                audio.clip = bg[UnityEngine.Random.Range(0, bg.Length)];
                audio.Play();
            }
		}
	}
}
