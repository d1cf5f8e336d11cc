/*
 * Keeps one persistent audio object for background music and one-shot effects, and stores the
 * player's sound and music choice as a single PlayerPrefs integer. Awake keeps a single instance
 * across scene loads. Start and _TurnSoundMusic both map that integer to the two flags, the music
 * mute state and the menu button sprite. PlaySound checks only the sound flag, while music is
 * silenced through MusicBg.mute.
 */
using UnityEngine;

public class MusicBackGround : MonoBehaviour
{


    /// <summary>
    /// Set by the first instance to awaken; later copies destroy themselves, so other scripts reach
    /// the survivor through this field.
    /// </summary>
    public static MusicBackGround Instance = null;

    public Sprite SoundOnMusicOn;
    public Sprite SoundOffMusicOn;
    public Sprite SoundOnMusicOff;
    public Sprite SoundOffMusicOff;

    [SerializeField]
    public AudioSource MusicBg;
    public bool _isSound = true;
    public bool _isMusic = true;

    /// <summary>
    /// The stored value means 0 both on, 1 sound off and music on, 2 sound on and music off, 3 both
    /// off; as a public field, an Inspector value replaces this default.
    /// </summary>
    public string KeySoundMusic = "isSoundAndMusic5";

    public AudioClip _alert;
	public AudioClip _win;
    public AudioClip _buyBottle;
    public AudioClip _fail;
    public AudioClip _coin;

    void Awake()
    {
        _MakeSingleton();
    }

    void _MakeSingleton()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first launch lands in case 0 with
        // everything on; an out-of-range value takes the same path but is not written back here.
        switch (_GetIntPlayerPrefs(KeySoundMusic))
        {
            case 0:
                _isSound = true;
                _isMusic = true;
                MainMenuController.Instance.SoundMusic.sprite = SoundOnMusicOn;
                MusicBg.mute = false;
                break;
            case 1:
                _isSound = false;
                _isMusic = true;
                MainMenuController.Instance.SoundMusic.sprite = SoundOffMusicOn;
                MusicBg.mute = false;
                break;
            case 2:
                _isSound = true;
                _isMusic = false;
                MainMenuController.Instance.SoundMusic.sprite = SoundOnMusicOff;
                MusicBg.mute = true;
                break;
            case 3:
                _isSound = false;
                _isMusic = false;
                MainMenuController.Instance.SoundMusic.sprite = SoundOffMusicOff;
                MusicBg.mute = true;
                break;
            default:
                _isSound = true;
                _isMusic = true;
                MainMenuController.Instance.SoundMusic.sprite = SoundOnMusicOn;
                MusicBg.mute = false;
                break;
        };
    }


    public void _TurnSoundMusic()
    {
        // The next state comes from the stored integer rather than the bool fields, stepping 0 to
        // 1 to 2 to 3 and back to 0; a stored 2 (music off) becomes 3, with both off.
        switch (_GetIntPlayerPrefs(KeySoundMusic))
        {
            case 0:
                _isSound = false;
                _isMusic = true;
                MainMenuController.Instance.SoundMusic.sprite = SoundOffMusicOn;
                MusicBg.mute = false;
                _SetIntPlayerPrefs(KeySoundMusic, 1);
                break;
            case 1:
                _isSound = true;
                _isMusic = false;
                MainMenuController.Instance.SoundMusic.sprite = SoundOnMusicOff;
                MusicBg.mute = true;
                _SetIntPlayerPrefs(KeySoundMusic, 2);
                break;
            case 2:
                _isSound = false;
                _isMusic = false;
                MainMenuController.Instance.SoundMusic.sprite = SoundOffMusicOff;
                MusicBg.mute = true;
                _SetIntPlayerPrefs(KeySoundMusic, 3);
                break;
            case 3:
                _isSound = true;
                _isMusic = true;
                MainMenuController.Instance.SoundMusic.sprite = SoundOnMusicOn;
                MusicBg.mute = false;
                _SetIntPlayerPrefs(KeySoundMusic, 0);
                break;
            default:
                _isSound = true;
                _isMusic = true;
                MainMenuController.Instance.SoundMusic.sprite = SoundOnMusicOn;
                MusicBg.mute = false;
                _SetIntPlayerPrefs(KeySoundMusic, 0);
                break;
        };
    }

    public int _GetIntPlayerPrefs(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public void _SetIntPlayerPrefs(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public void PlaySound(AudioClip clip)
    {
        if (_isSound)
        {
            // The clip plays once at the main camera's position, so this needs a camera tagged
            // MainCamera in the scene.
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
        }
    }

}
