/*
 * Plays the game's music and sound effects from one object that survives scene loads. Awake keeps
 * the first instance in the static instance_ and destroys later copies, so each scene can hold one
 * without doubling the audio. Music goes through audioLoop, whose clip is swapped for each game
 * state, while short effects go through audioPlayOneShoot with PlayOneShot at full volume so they
 * overlap the music. Every play call first checks Constant.IsMusicOn() or Constant.IsSoundOn(),
 * and nothing starts when that check fails.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SoundController : MonoBehaviour {

    public AudioClip menuMusic;
    public AudioClip btnClickSound;
    public AudioClip ingameMusic ;
    public AudioClip gameOverMusic;
    public AudioClip gameComplete;
    public AudioClip bussCollisionSound;
    public AudioClip bussStopMusic;

    public AudioSource audioLoop;
    public AudioSource audioPlayOneShoot ;

    public GameObject musicBtn;
    public Image sprite;
/// <summary>
/// Set by the first Awake to run; a copy created when a later scene loads finds it already set and
/// destroys itself.
/// </summary>
public static SoundController instance_;
    // Use this for initialization
    public void Awake()
    {
        if (instance_ == null)
        {
            DontDestroyOnLoad(gameObject);
            instance_ = this;
        }
        else if (instance_ != this)
        {
            Destroy(gameObject);
        }
    }
    void Start () {

    }
	public void MenuMusicPlay(){
        if (Constant.IsMusicOn())
        {
            audioLoop.clip = menuMusic;
            audioLoop.Play();
        }
      
	}

    public void SetPlayerPrefValue(string instrument,int isEnable)
    {
        PlayerPrefs.SetInt(instrument,isEnable);
    }
    
    public void InGamePlay() {
        // Stopping before the check means a change of game state silences the previous track even
        // when music is turned off.
        StopMusicPlay();
         if (Constant.IsMusicOn())
        {
            audioLoop.clip = ingameMusic;
            audioLoop.Play();
        }
    }

	public void BussStop_Music(){
        if (Constant.IsSoundOn())
        {
            audioPlayOneShoot.PlayOneShot(bussStopMusic, 1f);
        }
    }

    public void StopMusicPlay() {
        audioLoop.Stop() ;
    }

    public void ButtonClickPlay() {
        if (Constant.IsSoundOn())
        {
            audioPlayOneShoot.PlayOneShot(btnClickSound, 1f);
        }
    }
	public void Buss_Collision_Sound()
	{
		if (Constant.IsSoundOn ()) {
			audioPlayOneShoot.PlayOneShot (bussCollisionSound, 1f);
		}
	
	}
	public void GameOverSound()
	{
        StopMusicPlay();
        if (Constant.IsMusicOn())
        {
            audioLoop.clip = gameOverMusic;
            audioLoop.Play();
        }
	}
	public void GameComplete()
	{
        StopMusicPlay();
        if (Constant.IsMusicOn())
        {
            audioLoop.clip = gameComplete;
            audioLoop.Play();
        }
	}
}
