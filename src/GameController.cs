using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one play scene. On Start it takes the record of the mode in play, spawns the start and
/// target pieces, sets the bottle on the start piece and writes the texts. CheckEvenForBottle then
/// judges each landing and calls ShowAnimWin or ShowAnimFail.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController instance;

    /// <summary>
    /// The entry of InitializeGame's Modes for the mode in play. It is the same object, so the
    /// level, tries and high score changed in play are what the menu shows and AutoSave saves.
    /// </summary>
    public ModesDetail model;
    public GameOver isDie;
    public bool checkLoopMap;
    public int Score;
    public Text txtScore;
    public Text txtIsLevel;
    public Text txtHieghtScore;
    public Text txtTries;
    public Text txtAnim;
    public bool isShowRecord;
    public bool isShowSuggest;
    public Vector3 StartPos;
    public Vector3 EndPos;

    // One prefab per TypeGround, set by the scene.
    public GameObject LoaThungGO, TuLanhGO, LoViSongGO, LoaThungClasicGO, GheTronGO, TuSachGO, CuSacGO, BanThapGO, ChanDenGO;
    public GameObject BinhDungGO, KeSachGO, LampGO, GheChanVuongGO, DenVuongDoGO, DenVuongVangGO, LoViSongNewGO, TuQuanAoGO;
    public GameObject _1_1, _1_2, _1_3, _1_4, _1_5, _1_6, _1_7, _1_8, _1_9;
    public GameObject _3_1, _3_2, _3_3, _3_4, _3_5, _3_6, _3_7;
    public GameObject _4_1, _4_2, _4_3, _4_4, _4_5, _4_6, _4_7, _4_8, _4_9, _4_10, _4_11, _4_12;
    public GameObject _5_1, _5_2, _5_3, _5_4, _5_5, _5_6, _5_7;
    public GameObject _7_1, _7_2, _7_3, _7_4, _7_5, _7_6, _7_7, _7_8;
    public GameObject _8_1, _8_2, _8_3, _8_4, _8_5, _8_6, _8_7, _8_8, _8_9, _8_10, _8_11, _8_12, _8_13, _8_14;

    void Awake()
    {
        // Each scene brings its own controller, so the newest one takes the name.
        instance = this;
    }

    void Start()
    {
        model = InitializeGame.Instance._gameMode.Modes.Find(x => x.ModesID == InitializeGame.Instance._gameMode.ModesReal);
        // The course holds 225 pieces. Past level 220 the levels wrap onto map IDs 1 to 220 as
        // Level % 220 + 1, the rule CheckEvenForBottle and PlayNext follow. The one-piece modes
        // stay at level 1, so it stays off there.
        checkLoopMap = model.Level > 220;
        int target = checkLoopMap ? model.Level % 220 + 1 : model.Level;
        MapInfo start = model.MapInfo.Find(c => c.ID == target - 1);
        MapInfo next = model.MapInfo.Find(c => c.ID == target);
        InitializeGame.Instance.CreateMapNew(start);
        // EndLess, FreeMode, DroneMode and TableMode hold only their start piece.
        if (next != null)
            InitializeGame.Instance.CreateMapNew(next);
        GameObject.FindGameObjectWithTag("Bottle").transform.position = new Vector3(start.PositionX, start.PositionY + start.PotisionBottle, start.PositionZ);

        // ShowRecord replays the flight kept on map ID Level - 1 and SuggestController slides the
        // hint along its drag, so both are set only when that piece holds a won throw.
        MapInfo won = model.MapInfo.Find(c => c.ID == model.Level - 1);
        if (won != null && won.IsWinThisLevel && won.ListTemp != null && won.ListTemp.Count > 0)
        {
            isShowRecord = true;
            isShowSuggest = true;
            StartPos = new Vector3(won.vector1X, won.vector1Y, won.vector1Z);
            EndPos = new Vector3(won.vector2X, won.vector2Y, won.vector2Z);
        }

        txtScore.text = InitializeGame.Instance._gameMode.Flip + "/" + (InitializeGame.Instance._gameMode.CountBottle * 50) + " Flip";
        if (model.isLevel)
        {
            txtIsLevel.text = "LEVEL";
            txtHieghtScore.text = model.Level + "";
            txtTries.text = "TRIES " + model.Tries;
        }
        else
        {
            // Only ChallengeMode counts its tries against the limit of 30; the others hide them.
            txtIsLevel.text = "HIGHSCORE";
            txtHieghtScore.text = model.HightScore + "";
            txtTries.text = "TRIES " + model.Tries + (model.ModesID == ModelID.ChallengeMode ? "/30" : "");
            txtTries.enabled = model.ModesID == ModelID.ChallengeMode;
        }
    }

    public void ShowAnimWin()
    {
        txtAnim.text = InitializeGame.PraiseTexts[Random.Range(0, InitializeGame.PraiseTexts.Length)];
        StartCoroutine(PlayOn());
    }

    /// <summary>
    /// While isDie reads Win, AddForceForObject resets the bottle every frame, so play goes on
    /// once the praise has been shown.
    /// </summary>
    IEnumerator PlayOn()
    {
        yield return new WaitForSeconds(1f);
        isDie = GameOver.Playing;
    }

    /// <summary>
    /// Play stays over: the player retries with the Play button or goes home.
    /// </summary>
    public void ShowAnimFail()
    {
        txtAnim.text = InitializeGame.MissTexts[Random.Range(0, InitializeGame.MissTexts.Length)];
    }
}
