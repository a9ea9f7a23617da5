/*
 * Holds game-wide state as a scene singleton: score, round, scroll speeds, a pause count and an
 * InputManager that it polls every frame. Other scripts reach it through Instance. They change
 * score and round through AddScore and NextRound, which fire change actions for UI listeners, and
 * they pair each PauseGame with a PlayGame.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour
{
    static GameManager instance;

    [SerializeField]
    int iScore;
    [SerializeField]
    int iRound = 1;
    [SerializeField]
    int bGamePaused;

    [SerializeField]
    float fBackGroundScrollSpeed = 3.0f;     // 게임 오브젝트 스크롤 속도
    [SerializeField]
    float fEnemyScrollSpeed = 5.0f;          // 적 오브젝트 스크롤 속도

    public static GameManager Instance => instance;
    public int Score { get => iScore; set => iScore = value; }
    public int Round { get => iRound; set => iRound = value; }
    public float BackGroundScrollSpeed { get => fBackGroundScrollSpeed; set => fBackGroundScrollSpeed = value; }
    public float EnemyScrollSpeed { get => fEnemyScrollSpeed; set => fEnemyScrollSpeed = value; }
    /// <summary>
    /// Re-creates the InputManager when the field is null, so callers always get an instance.
    /// </summary>
    public InputManager InputMgr => InputInstance == null ? InputInstance = new InputManager() : InputInstance;

    public System.Action ScoreChangeAction;
    public System.Action RoundChangeAction;
    public System.Action AtkChangeAction;

    InputManager InputInstance = new InputManager();

    private void Awake()
    {
        // A second GameManager removes only its own component and leaves Instance pointing at the
        // first one.
        if (instance)
        {
            Destroy(this);
        }
        else
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        Screen.SetResolution(1920, 1080, true);
        Time.timeScale = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        InputMgr.OnUpdate();

    }

    public void PauseGame()
    {
        InputMgr.SetActiveInput = false;
        Time.timeScale = 0.0f;
        // Each pause adds one to the count, so separate pauses, such as player death and the pause
        // button, stack.
        bGamePaused++;
    }

    public void PlayGame()
    {
        bGamePaused--;
        // Time and input resume only when every pause has been matched. For example, a count of 2
        // needs two PlayGame calls. Extra calls clamp the count at 0.
        if (bGamePaused <= 0)
        {
            bGamePaused = 0;
            InputMgr.SetActiveInput = true;
            Time.timeScale = 1.0f;
        }
    }

    public void AddScore(int _score)
    {
        iScore += _score;
        // ScoreChangeAction must have a subscriber, such as GameScoreUI, before the first
        // AddScore, because it is invoked without a null check.
        ScoreChangeAction();
    }

    public void NextRound()
    {
        Instance.Round += 1;
        // RoundChangeAction likewise needs a subscriber, such as GameRoundUI, before NextRound is
        // called.
        Instance.RoundChangeAction();
    }
}
