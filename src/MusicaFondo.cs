/*
 * Keeps one background music player alive across scene loads. It loops sound_clip at half volume
 * and is muted each frame while VariablesGlobales.reproducir_musica_menus is false.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicaFondo : MonoBehaviour
{
	public AudioClip sound_clip;
	AudioSource sound_source;
	
	public virtual void  Awake (){
		
		DontDestroyOnLoad(gameObject);
		
		// OJO CON ESTO!!! En caso de duplicarse el objeto destrúyase
		GameObject[] clon = GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo");
		
		// A copy that arrives with a later scene finds more than one tagged object and destroys
		// itself, so the first player keeps playing.
		if (clon.Length > 1)
			Destroy(gameObject);
		
		// Reuses an attached AudioSource or adds one, so Start always has a source to configure.
		sound_source = (AudioSource) GetComponent(typeof(AudioSource));
		if (!sound_source)
			sound_source = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
	}
	
	public virtual void  Start (){
		
		sound_source.audio.volume = 0.5f;
		
		sound_source.clip = sound_clip;
	    sound_source.loop = true;
	    if ( !sound_source.isPlaying)
        sound_source.Play();
	}
	
	public virtual void  Update (){
		if (VariablesGlobales.reproducir_musica_menus)
			sound_source.mute = false;
		else
			sound_source.mute = true;
	}
}
