using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene, runs its frames and reads the player's commands, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scene.Load();
        Console.WriteLine("ready: type a command (start, flick, pause, resume, stop, wait, click, type, conflict, sync, cancel-login, state, quit)");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Console.Write(Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            if (line.Trim() == "quit") break;
        }
    }

    /// <summary>Runs one command and returns what it printed.</summary>
    public static string Run(string line)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    static void Execute(string[] words)
    {
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "click": Click(Find(words[1]), words[2], words.Skip(3).ToArray()); break;
            case "type":
                InputField field = Find(words[1]).GetComponent<InputField>();
                field.text = string.Join(" ", words.Skip(2));
                field.onEndEdit.Invoke(field.text);
                break;
            case "start":
            case "pause":
            case "resume":
            case "stop":
                Click(Find("HoopMachine"), char.ToUpper(words[0][0]) + words[0].Substring(1) + "Game", new string[0]);
                break;
            case "flick":
                float[] p = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Flick(new Vector3(p[0], p[1], 0), new Vector3(p[2], p[3], 0));
                break;
            case "conflict":
                Grid.cloudSyncManager.OnResolveConflict += OnResolveConflict;
                PlayerData cloud = new PlayerData { Coins = int.Parse(words[1]), DataTimestamp = DateTime.Parse(words[2], CultureInfo.InvariantCulture) };
                Grid.cloudSyncManager.HandleConflict(AccountManager.Instance.SaveData, cloud);
                break;
            case "sync": Grid.rewardsManager.SyncRewards(); break;
            case "cancel-login": PocketArcade.Facebook.FacebookManager.Instance.cancelNextLogin = true; break;
            case "state": State(); break;
            case "quit": Host.Quit(); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    /// <summary>The finger presses at one point, drags to the other over a few frames and lets go;
    /// a ball that the game has thrown then flies until it has landed.</summary>
    static void Flick(Vector3 from, Vector3 to)
    {
        var ready = Find("BallManager").GetComponent<BallManager>().balls.Where(b => !b.IsThrown).ToList();
        Input.mousePosition = from;
        Input.SetMouseButton(true);
        Host.Step();
        for (int i = 1; i <= 3; i++)
        {
            Input.mousePosition = Vector3.Lerp(from, to, i / 3f);
            Host.Step();
        }
        Input.SetMouseButton(false);
        Host.Step();
        foreach (Ball ball in ready.Where(b => b.IsThrown)) Flight.Throw(ball);
        while (Flight.Flying) Host.Step();
    }

    /// <summary>The cloud layer is told how the conflict is settled.</summary>
    static void OnResolveConflict(Lanretor.PlayFab.PlayFabSyncResolution resolution)
    {
        Console.WriteLine("cloud sync resolved: " + resolution);
    }

    static GameObject Find(string name)
    {
        GameObject go = Host.Objects.FirstOrDefault(o => o.name == name);
        if (go == null) throw new ArgumentException("no object " + name);
        return go;
    }

    /// <summary>A button's OnClick entry: METHOD on the object's component that has it.</summary>
    static void Click(GameObject target, string method, string[] args)
    {
        var calls = from c in target.GetComponents<Component>()
                    from m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    where m.Name == method && m.GetParameters().Length >= args.Length && m.GetParameters().Count(p => !p.IsOptional) <= args.Length
                    orderby m.GetParameters().Length
                    select new { c, m };
        var call = calls.FirstOrDefault();
        if (call == null) throw new ArgumentException("no method " + method + " on " + target.name);
        ParameterInfo[] parameters = call.m.GetParameters();
        object[] values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : Type.Missing).ToArray();
        call.m.Invoke(call.c, BindingFlags.DoNotWrapExceptions, null, values, CultureInfo.InvariantCulture);
    }

    static object Convert(string arg, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponents<Component>().First(type.IsInstanceOfType);
        if (type == typeof(GameObject)) return Find(arg);
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static void State()
    {
        SoundManager sound = Host.Objects.Select(o => o.GetComponent<SoundManager>()).First(s => s != null);
        Console.WriteLine("music " + (sound.IsMusicEnabled ? "on" : "off") + ", effects " + (sound.IsSoundEffectEnabled ? "on" : "off"));
        Console.WriteLine("sources: " + string.Join("; ", sound.GetComponentsInChildren<AudioSource>()
            .Select(s => s.name + " " + (s.clip == null ? "-" : s.clip.name) + (s.isPlaying ? " playing" : ""))));
        Console.WriteLine("materials: " + string.Join(", ", Scene.materials.Select(m => m.name + " bump " + m.GetFloat("_BumpScale"))));
        Console.WriteLine("coin counter: " + PACurrencySpawner.Instance.coinText.text);

        HoopGameManager game = Find("GameManager").GetComponent<HoopGameManager>();
        BallDetector detector = Find("Hoop").GetComponent<BallDetector>();
        BonusManager bonus = Find("BonusManager").GetComponent<BonusManager>();
        Console.WriteLine("game " + (game.machine.IsStarted ? "started" : "not started") + ", score " + game.Score + ", time " + game.timerText.text
            + ", streak " + Scene.Get(detector, "_ballOnStreak") + ", fire " + (detector.lightManager.fireLights[0].activeSelf ? "on" : "off"));
        Console.WriteLine("balls: " + string.Join(", ", game.ballManager.balls.Select(b => b.BallType + (b.IsThrown ? " (thrown)" : ""))));
        PrizeItem prize = (bool)Scene.Get(bonus, "_isShowing") ? (PrizeItem)Scene.Get(bonus, "_currentPrizeShown") : null;
        Console.WriteLine("bonus round " + (bonus.IsActivated ? "on" : "off") + (prize != null ? ", prize " + prize.key : "") + "; won this game: " + game.CoinsEarned + " coins, " + game.PrizesCollected + " prizes");
        foreach (BaseModal modal in Host.Objects.Select(o => o.GetComponent<BaseModal>()).Where(m => m != null && m.gameObject.activeInHierarchy && m.anim.state != null && m.anim.state != "hideTrigger"))
            Console.WriteLine("open modal " + modal.name + ": " + string.Join(" | ", modal.GetComponentsInChildren<Text>().Where(t => t.gameObject.activeInHierarchy && t.text != "").Select(t => t.text)));
        foreach (CellItem cell in Host.Objects.Select(o => o.GetComponent<CellItem>()).Where(c => c != null && c.gameObject.activeInHierarchy))
            Console.WriteLine("  " + cell.name + (cell.obtainedRoot.activeSelf ? " earned" : "") + (cell.GetComponent<Animator>().state != null ? " (animated)" : ""));
        if (Grid.spinner.spinnerObject.activeSelf) Console.WriteLine("spinner showing");
        if (Application.openedURL != null) Console.WriteLine("last URL opened: " + Application.openedURL);
        if (UnityEngine.SceneManagement.SceneManager.loadedScene != null) Console.WriteLine("scene loaded: " + UnityEngine.SceneManagement.SceneManager.loadedScene);
        PlayerData data = AccountManager.Instance.SaveData;
        Console.WriteLine("coins " + data.Coins + ", prizes: " + string.Join(", ", data.CollectedPrizes) + "; stats: " + string.Join(", ", data.Stats.Select(s => s.Key + "=" + s.Value)));
    }
}
