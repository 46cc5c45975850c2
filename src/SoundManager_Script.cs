/*
 * Central audio player that survives scene loads. It reaches AudioSources through child indexes:
 * child 0 for music, 2 for button clicks, 3 for level fail or complete, and 4 for other effects.
 * Two sliders set volumes, which are saved in PlayerPrefs. The effects slider drives children 2
 * and 3 only, so child 4 keeps whatever volume it has. Children 0, 2, 3 and 4 each need an
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class SoundManager_Script : MonoBehaviour
{
    public static SoundManager_Script _instance;
 
    public Slider volumeSilder;
    public Slider musicSilder;
 
 
    public AudioClip mmSound;
    public AudioClip gpSound;
    public AudioClip buttonClick;
    public AudioClip enemyDeath;
 
    public AudioClip levelFail;
    public AudioClip levelComplete;
 
    public AudioClip LetterTyper;
 
    void Awake()
    {
        // The newer instance wins: an earlier one is destroyed and _instance is pointed at the
        // newest object.
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(_instance.gameObject);
            _instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
 
        // Restores the saved volumes right away, defaulting to 0.8 for effects and 0.4 for music
        // when nothing is stored.
        set_AudioListinerVolume(PlayerPrefs.GetFloat(MyGameConstants.fxVolume, 0.8f));
        set_AudioListinerMusic(PlayerPrefs.GetFloat(MyGameConstants.musicVolume, 0.4f));
 
    }
 
 
    public void changeVolume()
    {
        // Applies the effects slider to the click and level-result sources and saves the value.
        transform.GetChild(2).GetComponent<AudioSource>().volume = volumeSilder.value;
        transform.GetChild(3).GetComponent<AudioSource>().volume = volumeSilder.value;
 
 
        PlayerPrefs.SetFloat(MyGameConstants.fxVolume, volumeSilder.value);
    }
 
    public void changeMusic_Vol()
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
 
        PlayerPrefs.SetFloat(MyGameConstants.musicVolume, musicSilder.value);
    }
 
    public void set_AudioListinerVolume(float volume)
    {
        // The slider is set first and the sources read back from it, so they match.
        volumeSilder.value = volume;
        transform.GetChild(2).GetComponent<AudioSource>().volume = volumeSilder.value;
        transform.GetChild(3).GetComponent<AudioSource>().volume = volumeSilder.value;
    }
 
    public void set_AudioListinerMusic(float volume)
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = volume;
        musicSilder.value = volume;
    }
 
 
    public void playMusic_Sound(AudioClip clip)
    {
        // Assigning a new clip and calling Play starts the music from its beginning.
        transform.GetChild(0).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }
    public void gp_Sound_Stop()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Stop();
    }
    public void gp_Sound_Resume()
    {
        // Play after Stop starts the clip from its beginning, not from where it stopped.
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }
    public void buttonClickSound()
    {
        // Each click swaps the clip on child 2 and replays it, cutting off a click that is still
        // playing.
        transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        transform.GetChild(2).GetComponent<AudioSource>().Play();
    }
    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        transform.GetChild(3).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(3).GetComponent<AudioSource>().Play();
    }
    public void Stop_levelFail_Or_CompleteSound()
    {
        transform.GetChild(3).GetComponent<AudioSource>().Stop();
    }
 
    public void PlayFX(AudioClip clip)
    {
        // PlayFX, PlayFX_Death and PlayFX_LetterTyping share child 4, so each new effect cuts off
        // the previous one.
        transform.GetChild(4).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(4).GetComponent<AudioSource>().Play();
    }
 
    public void PlayFX_Death()
    {
        transform.GetChild(4).GetComponent<AudioSource>().clip = enemyDeath;
        transform.GetChild(4).GetComponent<AudioSource>().Play();
    }
 
    public void PlayFX_LetterTyping()
    {
        transform.GetChild(4).GetComponent<AudioSource>().clip = LetterTyper;
        transform.GetChild(4).GetComponent<AudioSource>().Play();
    }
}
