/*
 * Plays clips from Sounds on the attached AudioSource, which must exist. Checksound plays one clip
 * for at most 0.5 s. Checksoundloop sets a clip looping and starts it only if nothing is already
 * playing.
 */
using UnityEngine;

public class Leveleditorsound : MonoBehaviour
{
	

	public  AudioClip[] Sounds;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void Checksound(int Number)
	{
		GetComponent<AudioSource>().clip=Sounds[Number];
		
		// When the source is already playing, no new one-shot is started, though the clip field is
		// still replaced.
		if(!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().PlayOneShot(Sounds[Number]);
			
			GetComponent<AudioSource>().loop=false;
			
			// Stop after 0.5 s also cuts off PlayOneShot audio, so longer clips are truncated.
			Invoke("Stopsound",0.5f);
	}
	
	void Checksoundloop(int Number)
	{
		GetComponent<AudioSource>().clip=Sounds[Number];
		
		if(!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play();
		
			GetComponent<AudioSource>().loop=true;
			
		
			
			
	}
	
	void Stopsound()
	{
		GetComponent<AudioSource>().Stop();
	}
}
