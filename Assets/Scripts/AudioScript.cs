using UnityEngine;

/// <summary>
/// Music and sounds, on the HudCamera object with one AudioSource. playMusic(-1) loops the scene's Music;
/// playMusic(n) plays Sounds[n] (6 walk, 7 run, 11 goal) unless it is already playing. playButtonClickSound() plays
/// the click over whatever plays.
/// </summary>
public class AudioScript : MonoBehaviour {
	
	public AudioClip Music;
	public AudioClip ButtonClick;
	public AudioClip[] Sounds;
	
	private AudioSource mAudioSource;
	
	void Awake ()
	{
		mAudioSource = GetComponent<AudioSource> ();
	}
	
	public void playMusic (int index)
	{
		AudioClip clip = index < 0 ? Music : Sounds [index];
		if (mAudioSource.clip == clip && mAudioSource.isPlaying)
			return;
		mAudioSource.clip = clip;
		mAudioSource.loop = index < 0;
		mAudioSource.Play ();
	}
	
	public void playButtonClickSound ()
	{
		mAudioSource.PlayOneShot (ButtonClick);
	}
}
