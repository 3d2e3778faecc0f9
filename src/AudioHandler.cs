using UnityEngine;

/// <summary>
/// Holds the game's clips and plays the spot's ambience in a loop on its AudioSource.
/// </summary>
public class AudioHandler : MonoBehaviour
{
    public static AudioHandler Instace;

    public AudioClip[] _Clips;

    void Awake()
    {
        Instace = this;
    }

    public void PlayClips(int pIndex)
    {
        AudioSource lSource = GetComponent<AudioSource>();
        lSource.clip = _Clips[pIndex];
        lSource.loop = true;
        lSource.Play();
    }
}
