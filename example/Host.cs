// The host: builds the two scenes in code, runs frames from typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// A button on screen; a press calls onClick.
public class HostButton : Component
{
    public Action onClick;
}

public static class Host
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Show());
        string sLine;
        while (!Application.bQuit && (sLine = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(sLine));
        }
    }

    public static void Start()
    {
        SceneManager.listScenes.Clear();
        SceneManager.listScenes.Add(("MainMenu", MainMenu));
        SceneManager.listScenes.Add(("GameScene", GameScene));
        Application.bQuit = false;
        Engine.Load(MainMenu);
    }

    // wait N, space, click or press NAME; returns the screen after it.
    public static string Command(string sLine)
    {
        string[] words = sLine.Trim().Split(' ', 2);
        string sArg = words.Length > 1 ? words[1] : "";
        if (words[0] == "wait" && int.TryParse(sArg, out int iFrames))
        {
            for (int i = 0; i < iFrames && !Application.bQuit; ++i) Engine.RunFrame();
        }
        else if (words[0] == "space" || words[0] == "click")
        {
            Input.bSpace = words[0] == "space";
            Input.bMouse = words[0] == "click";
            Engine.RunFrame();
        }
        else if (words[0] == "press")
        {
            HostButton button = Engine.Components().Find(c => c is HostButton && c.name == sArg) as HostButton;
            if (button == null) return sArg + " is not on screen";
            Engine.Catch(button.onClick);
            Engine.RunFrame();
        }
        else
        {
            return "commands: wait N, space, click, press NAME";
        }
        return Show();
    }

    public static string Show()
    {
        List<string> listSprites = new List<string>();
        List<string> listTexts = new List<string>();
        List<string> listIcons = new List<string>();
        List<string> listButtons = new List<string>();
        foreach (Component c in Engine.Components())
        {
            if (c is SpriteRenderer) listSprites.Add(c.name + " " + c.transform.position);
            if (c is TextMeshProUGUI text) listTexts.Add((text.text ?? "").Replace("\n", " "));
            if (c is Image) listIcons.Add(c.name);
            if (c is HostButton) listButtons.Add(c.name);
        }
        return "frame " + Engine.iFrame + "\nsprites: " + string.Join(", ", listSprites) + "\ntexts: " + string.Join(" | ", listTexts)
            + "\nicons: " + string.Join(", ", listIcons) + "\nbuttons: " + string.Join(", ", listButtons);
    }

    static void MainMenu()
    {
        GameObject ui = UI("MainUI");
        MainUI main = Add<MainUI>(ui);
        Button(UI("Start", ui), main.GameStart);
        Button(UI("Exit", ui), main.Exit);
    }

    static void GameScene()
    {
        Add<GameManager>(Make("GameManager"));
        RoundManager roundManager = Add<RoundManager>(Make("RoundManager"));
        Add<SpriteRenderer>(Add<BackGroundScroll>(Make("BackGround1")).gameObject);
        Add<SpriteRenderer>(Add<BackGroundScroll>(Make("BackGround2", null, 18)).gameObject);

        GameObject user = Make("User1", null, -6, 1);
        Add<SpriteRenderer>(user);
        Add<Animator>(user).SetBool("IsJumpFinish", true);
        AudioSource audio = Add<AudioSource>(user);
        Box(user, 1, 1.5f);
        Add<IDamageable>(user);
        Player player = Add<Player>(user, "obAudioSource", audio, "JumpSound", new AudioClip("JumpSound"),
            "FallingSound", new AudioClip("FallingSound"), "AttackSound", new AudioClip("AttackSound"));
        GameObject range = Make("AttackRange", user, -4.5f, 1);
        Box(range, 1.5f, 1.5f);
        Add<IAttackable>(range);

        GameObject score = Text("Score", null);
        Add<GameScoreUI>(score, "ScoreText", score);
        GameObject round = Text("Round", null);
        Add<GameRoundUI>(round, "ScoreText", round);
        GameObject atk = Text("Atk", null);
        Add<GameATKUI>(atk, "ScoreText", atk, "Player", user);
        GameObject hpbar = UI("Hpbar");
        Add<Hpbar>(hpbar, "obPlayer", user);
        foreach (string sIcon in new[] { "HpIcon", "ShieldIcon" })
        {
            for (int i = 1; i <= 3; ++i) Add<Image>(UI(sIcon + i, hpbar));
        }

        GameObject pauseMenu = UI("PauseMenu");
        PauseMenuUI pauseMenuUI = Add<PauseMenuUI>(pauseMenu);
        Button(UI("Restart", pauseMenu), pauseMenuUI.RestartButtonClick);
        Button(UI("MainMenu", pauseMenu), pauseMenuUI.MainMenuButtonClick);
        pauseMenu.SetActive(false);
        GameObject pause = UI("Pause");
        Button(pause, Add<PauseButton>(pause, "PauseMenuUI", pauseMenu).ButtonClick);

        GameObject clear = UI("RoundClear");
        Add<ItemSelectUI>(clear);
        Text("ClearText", clear);
        string[,] items = { { "Heal", "HEALING", "HP +1" }, { "Shield", "SHIELD", "Shield +1" }, { "AtkUp", "ATKUP", "ATK +1" } };
        for (int i = 0; i < 3; ++i)
        {
            GameObject go = UI(items[i, 0], clear);
            Item item = Add<Item>(go, "ItemTexture", new Sprite(items[i, 0]), "itemName", items[i, 0], "itemContext", items[i, 2],
                "itemEffect", 1, "itemType", items[i, 1], "UIClear", clear);
            Add<Image>(UI("ItemImage", go));
            Text("ItemText", go);
            Button(go, item.UseItem);
        }
        clear.SetActive(false);

        GameObject over = UI("GameOver");
        GameOverUI overUI = Add<GameOverUI>(over);
        Button(UI("Retry", over), overUI.Restart);
        Button(UI("Exit", over), overUI.Exit);
        over.SetActive(false);
        Set(player, "GameOverUI", over);

        // Each round holds the same layout.
        List<GameObject> listRounds = new List<GameObject>();
        for (int r = 1; r <= 3; ++r)
        {
            GameObject roundObject = Make("Round" + r);
            for (int i = 0; i < 3; ++i)
            {
                GameObject monster = Make("Monster", roundObject, 10 + 6 * i, i == 1 ? -2 : 1);
                Box(monster, 1, 1);
                Add<SpriteRenderer>(monster);
                Add<Animator>(monster);
                Add<IDamageable>(monster, "iHp_Max", 2);
                Add<IAttackable>(monster);
                Add<Monster>(monster);
                Add<MonsterScroll>(monster);
                Add<ScoreTrigger>(Trigger("ScoreTrigger", roundObject, 12 + 6 * i));
            }
            Add<RoundClearTrigger>(Trigger("RoundClearTrigger", roundObject, 30), "UIClear", clear);
            roundObject.SetActive(r == 1);
            listRounds.Add(roundObject);
        }
        Set(roundManager, "RoundList", listRounds);
    }

    static GameObject Make(string sName, GameObject parent = null, float x = 0, float y = 0, bool bUI = false)
    {
        GameObject go = new GameObject(sName, bUI);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    static GameObject UI(string sName, GameObject parent = null) => Make(sName, parent, 0, 0, true);

    static GameObject Text(string sName, GameObject parent)
    {
        GameObject go = UI(sName, parent);
        Add<TextMeshProUGUI>(go);
        return go;
    }

    static void Button(GameObject go, Action click) => Add<HostButton>(go).onClick = click;

    static void Box(GameObject go, float fWidth, float fHeight)
    {
        Collider2D box = Add<Collider2D>(go);
        box.width = fWidth;
        box.height = fHeight;
    }

    // Triggers are 1 x 10 at y = 0, so both lanes meet them.
    static GameObject Trigger(string sName, GameObject round, float x)
    {
        GameObject go = Make(sName, round, x);
        Box(go, 1, 10);
        Add<MonsterScroll>(go);
        return go;
    }

    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        Set(c, fields);
        return c;
    }

    // Sets serialized fields by name, as the engine's loader does.
    static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = null;
            for (Type t = target.GetType(); field == null; t = t.BaseType)
            {
                field = t.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            field.SetValue(target, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, (string)fields[i + 1]) : fields[i + 1]);
        }
    }
}
