using UnityEngine;

public class MusicClass : MonoBehaviour
{
    AudioSource _audioSource;
    void Awake()
    {
        // Keeps the music object alive across scene loads, so playback continues between menus.
        DontDestroyOnLoad(transform.gameObject);
        _audioSource = GetComponent<AudioSource>();
    }
    public void PlayMusic()
    {
        // Calling Play again would restart the clip from the beginning.
        if (_audioSource.isPlaying) return;
        _audioSource.Play();
    }
    public void StopMusic()
    {
        _audioSource.Stop();
    }
    public bool isExist()
    {
        return true;
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
