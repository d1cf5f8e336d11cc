/*
 * Runs the main menu by reading and changing the shared mode state in
 * InitializeGame.Instance._gameMode: the selected mode (ModesReal), the flip balance, the bottle
 * count and which bottles are unlocked. On load it slides the button groups in with iTween, then
 * shows the current mode's wall sprite, name, flip balance and best level or score. Buttons cycle
 * or pick a mode, open the bottle shop where flips are spent, load the scene for the selected
 * mode, save or share a screenshot, and request a rewarded video that adds flips. Mode cycling and
 * bottle purchases end with GameManager.Instance.AutoSave, and LisSprite is indexed by mode, so it
 * needs at least ten sprites.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using UnityEngine.Events;

public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the menu that woke most recently.
    /// </summary>
    public static MainMenuController Instance;
    /// <summary>
    /// These eight buttons are the ones showControl and hideControl slide. btnExit and
    /// btnSoundMusic move as one group, in the opposite direction to the other six.
    /// </summary>
    public GameObject btnExit;
    public GameObject btnSoundMusic;
    public GameObject btnShop;
    public GameObject btnRate;
    public GameObject btnMoreGame;
    public GameObject btnScreeenShoot;
    public GameObject btnChangeMode;
    public GameObject btnShare;
    /// <summary>
    /// One sprite per mode, in the order Level, EndLess, Impossible, Zenmode, SpaceMode, FreeMode,
    /// ChallengeMode, CityMode, DroneMode, TableMode (indices 0 to 9). Unknown modes fall back to
    /// index 0.
    /// </summary>
    public Sprite[] LisSprite;
    /// <summary>
    /// Wall, ShopWall and ChangeModeWall all take their sprite from LisSprite by the mode's index,
    /// so they show the same picture for the same mode.
    /// </summary>
    public Image Wall;
    public Text txtNameMode;
    /// <summary>
    /// Shows the flip balance against the next bottle's price. It is rebuilt in Start, after a
    /// purchase and after an ad reward.
    /// </summary>
    public Text txtScore;
    /// <summary>
    /// txtIsLevel holds the label and txtHieghtScore the value. Together they show either the
    /// reached level or the best score of the selected mode.
    /// </summary>
    public Text txtIsLevel;
    public Text txtHieghtScore;
    public Image SoundMusic;
    public GameObject panelShop;
    /// <summary>
    /// Mirrors whether panelShop is visible. Start seeds it from the panel, and the shop buttons
    /// always change the flag and the panel together.
    /// </summary>
    public bool isOpenShop;
    /// <summary>
    /// listTextBottle and listImageBottle are indexed in parallel with ListBottles. Each must have
    /// at least as many entries as ListBottles, or the shop loops run past their end.
    /// </summary>
    public List<Text> listTextBottle;
    public List<GameObject> listImageBottle;
    public Image ShopWall;

    public GameObject xxx;



    public RectTransform canvasRect;

    public void Awake()
    {
        Instance = this;
        // ScreenHeight must be set before showControl below, because every slide offset divides
        // Screen.height by it. The height comes from the rect of the Canvas that FindObjectOfType
        // returns.
        ScreenHeight = FindObjectOfType<Canvas>().GetComponent<RectTransform>().rect.height;
        // Called from Awake so the buttons slide from their scene positions as soon as the menu
        // appears: the top pair moves down, the rest move up.
        showControl();
    }


    void Start()
    {
        // Restores full background volume whenever the menu scene starts.
        MusicBackGround.Instance.MusicBg.volume = 1.0f;
        // Picks the shop background for the current mode. Any value without a case uses the Level
        // sprite at index 0.
        switch (InitializeGame.Instance._gameMode.ModesReal)
        {
            case ModelID.Level:
                ShopWall.sprite = LisSprite[0];
                break;
            case ModelID.EndLess:
                ShopWall.sprite = LisSprite[1];
                break;
            case ModelID.Impossible:
                ShopWall.sprite = LisSprite[2];
                break;
            case ModelID.Zenmode:
                ShopWall.sprite = LisSprite[3];
                break;
            case ModelID.SpaceMode:
                ShopWall.sprite = LisSprite[4];
                break;
            case ModelID.FreeMode:
                ShopWall.sprite = LisSprite[5];
                break;
            case ModelID.ChallengeMode:
                ShopWall.sprite = LisSprite[6];
                break;
            case ModelID.CityMode:
                ShopWall.sprite = LisSprite[7];
                break;
            case ModelID.DroneMode:
                ShopWall.sprite = LisSprite[8];
                break;
            case ModelID.TableMode:
                ShopWall.sprite = LisSprite[9];
                break;
            default:
                ShopWall.sprite = LisSprite[0];
                break;
        }

        // check control open shop
        if (panelShop.active)
        {
            // Keeping the flag in step with the panel as laid out in the scene means the first
            // shop press closes a panel that starts open, instead of reopening it.
            isOpenShop = true;
        }
        else
            isOpenShop = false;

         // load mode haved selected
        LoadModesFirst();

        // co xau bao nhieu flip
        txtScore.text = InitializeGame.Instance._gameMode.Flip + "/" + InitializeGame.Instance._gameMode.CountBottle * 50 + " Flip";

        // Find returns the first entry whose ModesID equals ModesReal. Modes flagged isLevel show
        // the reached level, the others the best score. The flip label above reads Flip over
        // CountBottle * 50; for example, Flip 30 with CountBottle 2 gives "30/100 Flip".
        ModesDetail md = InitializeGame.Instance._gameMode.Modes.Find(x => x.ModesID == InitializeGame.Instance._gameMode.ModesReal);
        if (md.isLevel == true)
        {
            txtIsLevel.text = "LEVEL";
            txtHieghtScore.text = md.Level.ToString();
        }
        else
        {
            txtIsLevel.text = "HIGHSCORE";
            txtHieghtScore.text = md.HightScore.ToString();
        }
    }


    void Update()
    {
        // Unity also reports the Android back button as Escape, so that button leads to
        // Application.Quit and an AutoSave call.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            GameManager.Instance.AutoSave();
        }
    }

    /// <summary>
    /// Load mode bắt đầu của game khi mở lên
    /// </summary>
    public void LoadModesFirst()
    {
        // Only redraws Wall and the mode name for the current ModesReal; the mode itself is not
        // changed. CityMode is shown to players as "Wind Mode".
        switch (InitializeGame.Instance._gameMode.ModesReal)
        {
            //Level 
            case ModelID.Level:
                Wall.sprite = LisSprite[0];
                txtNameMode.text = "Level Mode";
                break;

            //EndLess
            case ModelID.EndLess:
                Wall.sprite = LisSprite[1];
                txtNameMode.text = "EndLess Mode";
                break;

            //Impossible
            case ModelID.Impossible:
                Wall.sprite = LisSprite[2];
                txtNameMode.text = "Impossible Mode";
                break;
            //Zenmode
            case ModelID.Zenmode:
                Wall.sprite = LisSprite[3];
                txtNameMode.text = "Zen mode";
                break;
            //SpaceMode
            case ModelID.SpaceMode:
                Wall.sprite = LisSprite[4];
                txtNameMode.text = "Space Mode";
                break;
            //FreeMode
            case ModelID.FreeMode:
                Wall.sprite = LisSprite[5];
                txtNameMode.text = "Free Mode";
                break;
            //ChallengeMode
            case ModelID.ChallengeMode:
                Wall.sprite = LisSprite[6];
                txtNameMode.text = "Challenge Mode";
                break;
            //CityMode
            case ModelID.CityMode:
                Wall.sprite = LisSprite[7];
                txtNameMode.text = "Wind Mode";
                break;
            // DroneMode
            case ModelID.DroneMode:
                Wall.sprite = LisSprite[8];
                txtNameMode.text = "Drone Mode";
                break;
            // TableMode
            case ModelID.TableMode:
                Wall.sprite = LisSprite[9];
                txtNameMode.text = "Table Mode";
                break;
            // An unknown mode is displayed as Level but ModesReal keeps its value; _btnPlay's own
            // default then also loads the Level scene.
            default:
                Wall.sprite = LisSprite[0];
                txtNameMode.text = "Level Mode";
                break;
        }
    }

    public void _btnPlay()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // Starts the slide-out tweens for the menu buttons before the scene for the selected mode
        // is requested.
        hideControl();
        // Each mode has its own scene, loaded by name. These names must match scenes added to the
        // build settings, or LoadScene fails.
        switch (InitializeGame.Instance._gameMode.ModesReal)
        {
            case ModelID.Level:
                SceneManager.LoadScene("1Level");
                break;
            case ModelID.EndLess:
                SceneManager.LoadScene("2EndLess");
                break;
            case ModelID.Impossible:
                SceneManager.LoadScene("3Impossible");
                break;
            case ModelID.Zenmode:
                SceneManager.LoadScene("4Zenmode");
                break;
            case ModelID.SpaceMode:
                SceneManager.LoadScene("5SpaceMode");
                break;
            case ModelID.FreeMode:
                SceneManager.LoadScene("6FreeMode");
                break;
            case ModelID.ChallengeMode:
                SceneManager.LoadScene("7ChallengeMode");
                break;
            case ModelID.CityMode:
                SceneManager.LoadScene("8CityMode");
                break;
            case ModelID.DroneMode:
                SceneManager.LoadScene("9DroneMode");
                break;
            case ModelID.TableMode:
                SceneManager.LoadScene("10TableMode");
                break;
            default:
                SceneManager.LoadScene("1Level");
                break;
        }
    }
    public void _btnGotoMenu()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // Reloading the menu scene runs Awake and Start again, so every label is rebuilt from the
        // shared mode state.
        SceneManager.LoadScene("MainMenu");
    }

    public void _btnExit()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // ExitGame plays the alert sound and requests the save itself.
        ExitGame();
    }

    public void _btnChangeModes()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // Sets a flag on the shared InitializeGame object saying the mode was changed from the
        // menu. Nothing in this class reads it.
        InitializeGame.Instance.isChangeMode = true;
        // Advances ModesReal one step and redraws the wall and name. The best-score block below
        // then reads the new mode.
        ChangeModes();
        ModesDetail md = InitializeGame.Instance._gameMode.Modes.Find(x => x.ModesID == InitializeGame.Instance._gameMode.ModesReal);
        if (md.isLevel == true)
        {
            txtIsLevel.text = "LEVEL";
            txtHieghtScore.text = md.Level.ToString();
        }
        else
        {
            txtIsLevel.text = "HIGHSCORE";
            txtHieghtScore.text = md.HightScore.ToString();
        }

        // Persists the new ModesReal so the same mode is selected on the next launch.
        GameManager.Instance.AutoSave();
    }

    /// <summary>
    /// Tráo đổi các mode chơi trong game
    /// </summary>
    private void ChangeModes()
    {
        // Steps through a fixed cycle: Level, EndLess, Impossible, Zenmode, SpaceMode, FreeMode,
        // ChallengeMode, CityMode, DroneMode, TableMode, then back to Level. Each case shows the
        // next mode's sprite; for example, FreeMode becomes ChallengeMode with LisSprite[6]. A new
        // mode has to be added here and in every other mode switch in this class.
        switch (InitializeGame.Instance._gameMode.ModesReal)
        {
            //Level
            case ModelID.Level:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.EndLess;
                Wall.sprite = LisSprite[1];
                txtNameMode.text = "EndLess Mode";
                break;

            // EndLess
            case ModelID.EndLess:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Impossible;
                Wall.sprite = LisSprite[2];
                txtNameMode.text = "Impossible Mode";
                break;

            // Impossible
            case ModelID.Impossible:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Zenmode;
                Wall.sprite = LisSprite[3];
                txtNameMode.text = "Zen Mode";
                break;

            // Zenmode
            case ModelID.Zenmode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.SpaceMode;
                Wall.sprite = LisSprite[4];
                txtNameMode.text = "Space Mode";
                break;

            // SpaceMode
            case ModelID.SpaceMode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.FreeMode;
                Wall.sprite = LisSprite[5];
                txtNameMode.text = "Free Mode";
                break;

            // FreeMode
            case ModelID.FreeMode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.ChallengeMode;
                Wall.sprite = LisSprite[6];
                txtNameMode.text = "Challenge Mode";
                break;

            // ChallengeMode
            case ModelID.ChallengeMode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.CityMode;
                Wall.sprite = LisSprite[7];
                txtNameMode.text = "Wind Mode";
                break;

            //CityMode
            case ModelID.CityMode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.DroneMode;
                Wall.sprite = LisSprite[8];
                txtNameMode.text = "Drone Mode";
                break;

            //DroneMode
            case ModelID.DroneMode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.TableMode;
                Wall.sprite = LisSprite[9];
                txtNameMode.text = "Table Mode";
                break;

            //TableMode
            case ModelID.TableMode:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Level;
                Wall.sprite = LisSprite[0];
                txtNameMode.text = "Level Mode";
                break;

            default:
                // An unrecognised mode restarts the cycle at Level.
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Level;
                Wall.sprite = LisSprite[0];
                txtNameMode.text = "Level Mode";
                break;
        }
    }

    public void ExitGame()
    {
        // Application.Quit has no effect in the Unity Editor, so there this method only plays the
        // sound and saves.
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.Quit();
        }
        else
        {
            Application.Quit();
        }
        GameManager.Instance.AutoSave();
    }

    public void hideControl()
    {
        // Each offset is 500 canvas units times Screen.height / ScreenHeight, the same amount
        // showControl applies in the other direction.
        iTween.MoveTo(btnExit.gameObject, iTween.Hash("position",
                    new Vector3(btnExit.transform.position.x, btnExit.transform.position.y + (500) * (Screen.height / ScreenHeight), btnExit.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnSoundMusic.gameObject, iTween.Hash("position",
                  new Vector3(btnSoundMusic.transform.position.x, btnSoundMusic.transform.position.y + (500) * (Screen.height / ScreenHeight), btnSoundMusic.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        // From here on the buttons move down, opposite to btnExit and btnSoundMusic above. All of
        // them take 0.5 seconds with the easeInOutBack overshoot.
        iTween.MoveTo(btnShop.gameObject, iTween.Hash("position",
                  new Vector3(btnShop.transform.position.x, btnShop.transform.position.y - (500) * (Screen.height / ScreenHeight), btnShop.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnRate.gameObject, iTween.Hash("position",
                  new Vector3(btnRate.transform.position.x, btnRate.transform.position.y - (500) * (Screen.height / ScreenHeight), btnRate.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnMoreGame.gameObject, iTween.Hash("position",
                  new Vector3(btnMoreGame.transform.position.x, btnMoreGame.transform.position.y - (500) * (Screen.height / ScreenHeight), btnMoreGame.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnScreeenShoot.gameObject, iTween.Hash("position",
                  new Vector3(btnScreeenShoot.transform.position.x, btnScreeenShoot.transform.position.y - (500) * (Screen.height / ScreenHeight), btnScreeenShoot.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnChangeMode.gameObject, iTween.Hash("position",
                  new Vector3(btnChangeMode.transform.position.x, btnChangeMode.transform.position.y - (500) * (Screen.height / ScreenHeight), btnChangeMode.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnShare.gameObject, iTween.Hash("position",
                             new Vector3(btnShare.transform.position.x, btnShare.transform.position.y - (500) * (Screen.height / ScreenHeight), btnShare.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
    }

    /// HiỆn công cụ
    public void showControl()
    {
        // Mirrors hideControl: btnExit and btnSoundMusic drop and the other six rise. Because
        // ScreenHeight is a float, the ratio is not truncated. Example: a canvas 1280 units tall
        // on a 1920-pixel screen gives 500 * 1.5 = 750 pixels of travel.
        iTween.MoveTo(btnExit.gameObject, iTween.Hash("position",
                   new Vector3(btnExit.transform.position.x, btnExit.transform.position.y - (500 * (Screen.height / ScreenHeight)), btnExit.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnSoundMusic.gameObject, iTween.Hash("position",
                  new Vector3(btnSoundMusic.transform.position.x, btnSoundMusic.transform.position.y - (500 * (Screen.height / ScreenHeight)), btnSoundMusic.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnShop.gameObject, iTween.Hash("position",
                  new Vector3(btnShop.transform.position.x, btnShop.transform.position.y + (500 * (Screen.height / ScreenHeight)), btnShop.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnRate.gameObject, iTween.Hash("position",
                  new Vector3(btnRate.transform.position.x, btnRate.transform.position.y + (500 * (Screen.height / ScreenHeight)), btnRate.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnMoreGame.gameObject, iTween.Hash("position",
                  new Vector3(btnMoreGame.transform.position.x, btnMoreGame.transform.position.y + (500 * (Screen.height / ScreenHeight)), btnMoreGame.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnScreeenShoot.gameObject, iTween.Hash("position",
                 new Vector3(btnScreeenShoot.transform.position.x, btnScreeenShoot.transform.position.y + (500 * (Screen.height / ScreenHeight)), btnScreeenShoot.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnChangeMode.gameObject, iTween.Hash("position",
                   new Vector3(btnChangeMode.transform.position.x, btnChangeMode.transform.position.y + (500 * (Screen.height / ScreenHeight)), btnChangeMode.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

        iTween.MoveTo(btnShare.gameObject, iTween.Hash("position",
                             new Vector3(btnShare.transform.position.x, btnShare.transform.position.y + (500 * (Screen.height / ScreenHeight)), btnShare.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
    }

    /// @tùy chỉnh âm thanh nhạc nền
    public void _btnSoundAndMusic()
    {
        // Switches the sound and music setting, then requests the click sound.
        MusicBackGround.Instance._TurnSoundMusic();
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
    }

  

    /// Open shop
    public void _btnOpenShop()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // Opens or closes the shop panel. The slot refresh below runs in both cases.
        if (isOpenShop)
        {
            panelShop.SetActive(false);
            isOpenShop = false;
        }
        else
        {
            panelShop.SetActive(true);
            isOpenShop = true;
        }
        // Owned bottles show their image. Locked ones show a price that depends only on how many
        // bottles are owned, not on the slot. With CountBottle 3, every locked slot reads "150
        // Flips".
        for (int i = 0; i < InitializeGame.Instance._gameMode.ListBottles.Count; i++)
        {
            if (InitializeGame.Instance._gameMode.ListBottles[i].IsActive)
            {
                listImageBottle[i].SetActive(true);
                listTextBottle[i].gameObject.SetActive(false);
            }
            else
            {
                listImageBottle[i].SetActive(false);
                listTextBottle[i].text = (InitializeGame.Instance._gameMode.CountBottle * 50) + " Flips";
                listTextBottle[i].gameObject.SetActive(true);
            }
        }

    }

    public void _btnBuyBottle(int index)
    {
        // A locked slot is a purchase attempt. An owned slot selects that bottle and closes the
        // shop.
        if (!InitializeGame.Instance._gameMode.ListBottles[index].IsActive)
        {
            // Buying succeeds when Flip reaches the price shown, CountBottle * 50. Example: with
            // CountBottle = 2 the price is 100, Flip = 99 is refused and Flip = 100 buys, leaving 0.
            if (InitializeGame.Instance._gameMode.Flip >= InitializeGame.Instance._gameMode.CountBottle * 50)
            {
                InitializeGame.Instance._gameMode.Flip = InitializeGame.Instance._gameMode.Flip - (InitializeGame.Instance._gameMode.CountBottle * 50);
                // Owning one more bottle raises the next price by 50; for example, after buying at
                // 100 the next bottle costs 150.
                InitializeGame.Instance._gameMode.CountBottle++;
                InitializeGame.Instance._gameMode.ListBottles[index].IsActive = true;
                listImageBottle[index].SetActive(true);
                listTextBottle[index].gameObject.SetActive(false);
                // The balance label is rebuilt at once with the new balance and the higher price.
                txtScore.text = InitializeGame.Instance._gameMode.Flip + "/" + InitializeGame.Instance._gameMode.CountBottle * 50 + " Flip";
                MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._buyBottle);
            }
            else
            {
                // When flips are short, only the alert sound plays; Flip, CountBottle and the slot
                // are left unchanged.
                MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
            }
        }
        else
        {
            // IndexBottleReal records which owned bottle is in use. Closing the panel here keeps
            // isOpenShop true to the panel.
            InitializeGame.Instance._gameMode.IndexBottleReal = index;
            MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._buyBottle);
            panelShop.SetActive(false);
            isOpenShop = false;
        }
        // Relabels every locked slot with the current price, so after a purchase all remaining
        // slots show the higher price together. Owned slots are left as they are.
        for (int i = 0; i < InitializeGame.Instance._gameMode.ListBottles.Count; i++)
        {
            if (!InitializeGame.Instance._gameMode.ListBottles[i].IsActive)
            {
                listTextBottle[i].text = InitializeGame.Instance._gameMode.CountBottle * 50 + " Flips";
                listTextBottle[i].gameObject.SetActive(true);
            }
        }
        // Saves after every press, whether it was a purchase, a selection or a refused attempt.
        GameManager.Instance.AutoSave();
    }


    // Cac bien dung cho anh chuyen doi btn
    public GameObject PanelChangeMode;
    /// <summary>
    /// True while the mode picker is open. _btnOpen_BackChangeMode and _btnSelectMode both set it
    /// back to false when they close the picker.
    /// </summary>
    private bool Status = false;
    public Image ChangeModeWall;
    /// <summary>
    /// Buttons of the mode picker. Their resting local positions are captured into vitricu on the
    /// first open.
    /// </summary>
    public GameObject[] ListbtnChangeMode;
    public GameObject IMAGEMODES;

    /// <summary>
    /// Mở chọn các chế độ chơi trong game
    /// </summary>
    public void _btnOpen_BackChangeMode()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // Captures the resting positions once, before any tween has moved the buttons. Later opens
        // and closes then return to the same spots, not to wherever a slide left them.
        if (vitricu == null)
        {
            vitricu = new Vector3[ListbtnChangeMode.Length];
            for (int i = 0; i < vitricu.Length; i++)
            {
                vitricu[i] = ListbtnChangeMode[i].transform.localPosition;
            }
        }

        if (Status)
        {
            // Closing snaps each button straight back to its resting position without a tween. It
            // also turns IMAGEMODES by 90 degrees and hides the panel.
            for (int i = 0; i < ListbtnChangeMode.Length; i++)
            {
                ListbtnChangeMode[i].transform.localPosition = vitricu[i];
            }

            IMAGEMODES.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            PanelChangeMode.SetActive(false);
            Status = false;

        }
        else
        {
            Status = true;
            IMAGEMODES.transform.rotation = Quaternion.identity;
            PanelChangeMode.SetActive(true);

            // Opening slides each button down by 1280 canvas units, converted to pixels as in
            // showControl. Each button's time is 0.2 + i / 18 seconds, so they arrive one after
            // another: button 0 takes 0.2 s and button 9 takes 0.7 s.
            for (int i = 0; i < ListbtnChangeMode.Length; i++)
            {
                iTween.MoveTo(ListbtnChangeMode[i].gameObject, iTween.Hash("position",
                new Vector3(ListbtnChangeMode[i].transform.position.x, ListbtnChangeMode[i].transform.position.y - (1280 * (Screen.height / ScreenHeight)), ListbtnChangeMode[i].transform.position.z),
                          "time", 0.2f + (i / 18.0f), "easetype", iTween.EaseType.easeInOutBack));
            }
        }

        // The picker's background follows the current mode on both open and close, with the same
        // index mapping as Start.
        switch (InitializeGame.Instance._gameMode.ModesReal)
        {
            case ModelID.Level:
                ChangeModeWall.sprite = LisSprite[0];
                break;
            case ModelID.EndLess:
                ChangeModeWall.sprite = LisSprite[1];
                break;
            case ModelID.Impossible:
                ChangeModeWall.sprite = LisSprite[2];
                break;
            case ModelID.Zenmode:
                ChangeModeWall.sprite = LisSprite[3];
                break;
            case ModelID.SpaceMode:
                ChangeModeWall.sprite = LisSprite[4];
                break;
            case ModelID.FreeMode:
                ChangeModeWall.sprite = LisSprite[5];
                break;
            case ModelID.ChallengeMode:
                ChangeModeWall.sprite = LisSprite[6];
                break;
            case ModelID.CityMode:
                ChangeModeWall.sprite = LisSprite[7];
                break;
            case ModelID.DroneMode:
                ChangeModeWall.sprite = LisSprite[8];
                break;
            case ModelID.TableMode:
                ChangeModeWall.sprite = LisSprite[9];
                break;
            default:
                ChangeModeWall.sprite = LisSprite[0];
                break;
        }
    }
    /// <summary>
    /// Filled lazily by _btnOpen_BackChangeMode. _btnSelectMode also reads it, so the picker must
    /// have been opened at least once before a mode is selected.
    /// </summary>
    private Vector3[] vitricu;
    /// <summary>
    /// Canvas height in canvas units, set in Awake. It converts the fixed slide distances into
    /// screen pixels.
    /// </summary>
    private float ScreenHeight;

    public void _btnSelectMode(int i)
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // i follows the LisSprite order, 0 for Level to 9 for TableMode. Any other value selects
        // Level. Both the picker and main walls are updated.
        switch (i)
        {
            case 0:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Level;
                ChangeModeWall.sprite = LisSprite[0];
                Wall.sprite = LisSprite[0];
                txtNameMode.text = "Level Mode";
                break;
            case 1:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.EndLess;
                ChangeModeWall.sprite = LisSprite[1];
                Wall.sprite = LisSprite[1];
                txtNameMode.text = "EndLess Mode";
                break;
            case 2:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Impossible;
                ChangeModeWall.sprite = LisSprite[2];
                Wall.sprite = LisSprite[2];
                txtNameMode.text = "Impossible Mode";
                break;
            case 3:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Zenmode;
                ChangeModeWall.sprite = LisSprite[3];
                Wall.sprite = LisSprite[3];
                txtNameMode.text = "Zen Mode";
                break;
            case 4:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.SpaceMode;
                ChangeModeWall.sprite = LisSprite[4];
                Wall.sprite = LisSprite[4];
                txtNameMode.text = "Space Mode";
                break;
            case 5:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.FreeMode;
                ChangeModeWall.sprite = LisSprite[5];
                Wall.sprite = LisSprite[5];
                txtNameMode.text = "Free Mode";
                break;
            case 6:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.ChallengeMode;
                ChangeModeWall.sprite = LisSprite[6];
                Wall.sprite = LisSprite[6];
                txtNameMode.text = "Challenge Mode";
                break;
            case 7:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.CityMode;
                ChangeModeWall.sprite = LisSprite[7];
                Wall.sprite = LisSprite[7];
                txtNameMode.text = "Wind Mode";
                break;
            case 8:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.DroneMode;
                ChangeModeWall.sprite = LisSprite[8];
                Wall.sprite = LisSprite[8];
                txtNameMode.text = "Drone Mode";
                break;
            case 9:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.TableMode;
                ChangeModeWall.sprite = LisSprite[9];
                Wall.sprite = LisSprite[9];
                txtNameMode.text = "Table Mode";
                break;
            default:
                InitializeGame.Instance._gameMode.ModesReal = ModelID.Level;
                ChangeModeWall.sprite = LisSprite[0];
                Wall.sprite = LisSprite[0];
                txtNameMode.text = "Level Mode";
                break;
        }

        // Returns every picker button to the position recorded on first open, ready for the next
        // open's slide.
        for (int j = 0; j < ListbtnChangeMode.Length; j++)
        {
            ListbtnChangeMode[j].transform.localPosition = vitricu[j];
        }
        //show top diem
        ModesDetail md = InitializeGame.Instance._gameMode.Modes.Find(x => x.ModesID == InitializeGame.Instance._gameMode.ModesReal);
        if (md.isLevel == true)
        {
            txtIsLevel.text = "LEVEL";
            txtHieghtScore.text = md.Level.ToString();
        }
        else
        {
            txtIsLevel.text = "HIGHSCORE";
            txtHieghtScore.text = md.HightScore.ToString();
        }
        // Leaves the picker closed with Status false, as the close branch of
        // _btnOpen_BackChangeMode does, so the next press opens it again.
        IMAGEMODES.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        PanelChangeMode.SetActive(false);
        Status = false;
    }

    /// ĐÁnh giá game
    public void _btnRate()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // Application.OpenURL hands the address to the system, which opens it outside the game.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.sampledev.bottleflipchallenges3d");
    }

    /// Game Khac
    public void _btnGameMore()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    //Chụp ảnh màn hình
    public void _btnScreenShot()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // The capture runs as a coroutine because it has to wait for the frame to finish
        // rendering.
        StartCoroutine(TakeScreenshot());
    }

    IEnumerator TakeScreenshot()
    {
        // ReadPixels copies from the current render target. Waiting for the end of the frame makes
        // it copy the fully drawn screen, user interface included.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        // The texture is full screen size, RGB24 with no alpha channel and no mipmaps.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        byte[] screenshot = tex.EncodeToPNG();
        // Unity textures are not freed by garbage collection, so the texture is destroyed once the
        // PNG bytes exist.
        Destroy(tex);
        Save(screenshot);
    }
    
    public void Save(byte[] bytes)
    {
        // The name uses local time to the second, so two shots in the same second share it.
        // WriteAllBytes replaces an existing file, while File.Move throws an IOException if the
        // destination already exists.
        string photoName = "screenshot" + (DateTime.Now.ToString("yyyyMMddHHmmss")) + ".png";
        string path = System.IO.Path.Combine(Application.persistentDataPath, photoName);
        string copyPath = "/mnt/sdcard/DCIM/Inde/" + photoName;

        // The PNG is written at the persistent path, then moved to the gallery folder where the
        // device has one.
        File.WriteAllBytes(path, bytes);
        // When that folder is absent, the screenshot stays only in Application.persistentDataPath.
        if (System.IO.Directory.Exists("/mnt/sdcard/DCIM/Inde/"))
        {
            System.IO.File.Move(path, copyPath);
            File.WriteAllBytes(copyPath, bytes);
        }
    }

    public void _btnShare()
    {
        NativeShare _nativeShare;
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);
        // The share component is looked up on every press. When the scene has none, the press only
        // plays the sound.
        _nativeShare = FindObjectOfType<NativeShare>();
        if (_nativeShare != null)
        {
            _nativeShare.ShareScreenshotWithText("Become the master of flip NOW ! Good game for you...");
        }
    }

    /// <summary>
    /// Nhận xu miễn phí
    /// </summary>
    public void _btnGetCoin()
    {
        MusicBackGround.Instance.PlaySound(MusicBackGround.Instance._alert);

        // Wraps rewardcoinads in a UnityEvent for ShowAdmob. Whether and when the reward runs is
        // decided by ShowAdmob.videoButtonClicked.
        UnityEvent events = new UnityEvent();
        events.AddListener(rewardcoinads);
        ShowAdmob.Instance.videoButtonClicked(events);
    }

    public void rewardcoinads()
    {
        // Each reward adds 10 flips. For example, Flip 95 with CountBottle 2 becomes "105/100
        // Flip". The new balance is not saved here.
        InitializeGame.Instance._gameMode.Flip += 10;
        txtScore.text = InitializeGame.Instance._gameMode.Flip + "/" + InitializeGame.Instance._gameMode.CountBottle * 50 + " Flip";
    }
}
