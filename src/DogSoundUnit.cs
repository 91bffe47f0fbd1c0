/*
 * Plays the dog's sounds on one AudioSource. Barks, jumps and grabs play as one-shots over the
 * current clip. Panting and running are set as the source's main clip and restarted only when the
 * clip actually changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class DogSoundUnit : MonoBehaviour {

    public AudioClip Jumping;
    public AudioClip Running;
    public AudioClip Panting;
    public AudioClip Grab;
    public AudioClip Silence;

    public List<AudioClip> _barkSounds;
        
    private AudioSource _audio;

    public void Start()
    {
        _audio = gameObject.GetComponent<AudioSource>();
        // Giving the source a clip here lets PlayIdle and PlayRunning read its name on their first
        // call.
        _audio.clip = _barkSounds[0];
    }

    public void PlayBark()
    {
        // The integer Range excludes its upper bound, so one of the first four bark clips is
        // picked.
        _audio.PlayOneShot(_barkSounds[Random.Range(0, 4)]);
    }

    public void PlayJumping()
    {
        _audio.PlayOneShot(Jumping);
    }


    public void PlayIdle()
    {
        if (_audio.clip.name != "Panting")
        {
            _audio.clip = Panting;
            _audio.Play();
        }
    }

    public void PlayRunning()
    {
        if (_audio.clip.name != "Running")
        {
            _audio.clip = Running;
            _audio.Play();
        }
    }

    public void PlayGrab()
    {
        _audio.PlayOneShot(Grab);
    }

    public void Stop()
    {
        if(_audio.isPlaying)
            _audio.Stop();
        // Silence in place of the stopped loop lets the next PlayIdle or PlayRunning start it again.
        _audio.clip = Silence;
    }
}
