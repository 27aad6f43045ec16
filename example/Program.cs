// The host program: builds the level in code and plays it from typed lines.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Creates the one scene's objects; Engine.Boot loads it as scene 0 and every reload runs it
    /// again, rebuilding everything.
    /// </summary>
    public static void BuildLevel()
    {
        GameObject player = new GameObject("Player");
        GameObject head = new GameObject("Head");
        // As a child of Player, Head's world position is recomputed from the player's on every
        // read.
        head.transform.parent = player.transform;
        head.transform.localPosition = new Vector3(0, 1.6f, 0);
        FPS fps = player.AddComponent<FPS>();
        fps.playerCamera = head.AddComponent<Camera>();
        fps.as1 = Sound("Jump");
        fps.as2 = Sound("Music");

        MoveCamToPos follow = new GameObject("Main Camera").AddComponent<MoveCamToPos>();
        follow.camPos = head.transform;
        follow.speed = 5;

        GameObject countdown = new GameObject("Countdown");
        countdown.AddComponent<TMP_Text>().text = "3";
        countdown.AddComponent<TimerBeginScrip>();

        GameObject timmah = new GameObject("Timmah");
        timmah.AddComponent<TimerSkript>().timerText = timmah.AddComponent<TMP_Text>();

        endGame goal = new GameObject("Goal").AddComponent<endGame>();
        goal.disco = Sound("Disco");
        goal.snkey = fps.as2;

        new GameObject("Lava").AddComponent<deathScript>();
        // Schade1 to Schade7 exist only as named objects with an AudioSource; no reference to them
        // is kept here.
        for (int i = 1; i <= 7; i++)
        {
            Sound("Schade" + i);
        }
    }

    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    public static void Main()
    {
        Engine.Boot(BuildLevel);
        string line;
        // Reads until end of input; each line runs as one command and prints either the state
        // report or the usage hint.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line) ? Report() : "usage: SECONDS [AXIS=VALUE ...] [LeftShift] | enter NAME");
        }
    }

    // Holds the input for frames of 1/60 s, or walks into an object.
    public static bool Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An enter command runs no frame: it calls OnTriggerEnter on each component of the named
        // object and fails only when no object has that name.
        if (words.Length == 2 && words[0] == "enter")
        {
            GameObject target = GameObject.Find(words[1]);
            target?.SendMessage("OnTriggerEnter");
            return target != null;
        }
        // Held input is reset before parsing, so nothing carries over from the previous line; an
        // enter line leaves it as it was.
        Input.axes.Clear();
        Input.keys.Clear();
        if (!float.TryParse(words.FirstOrDefault(), CultureInfo.InvariantCulture, out float seconds))
        {
            return false;
        }
        if (words.Contains("LeftShift"))
        {
            Input.keys.Add(KeyCode.LeftShift);
        }
        // Every word after the seconds, except LeftShift, must be AXIS=VALUE; underscores become
        // spaces, so Mouse_X=3 sets axis "Mouse X", and a repeated axis keeps its last value.
        foreach (string[] axis in words.Skip(1).Where(w => w != "LeftShift").Select(w => w.Split('=')))
        {
            if (axis.Length != 2 || !float.TryParse(axis[1], CultureInfo.InvariantCulture, out float value))
            {
                return false;
            }
            Input.axes[axis[0].Replace('_', ' ')] = value;
        }
        // The frame count is seconds times 60, rounded: 0.4 gives 24 frames and 2.9 gives 174;
        // zero or negative seconds run none but still report.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame(1 / 60f);
        }
        return true;
    }

    public static string[] Sounds() => Engine.objects.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name).ToArray();

    public static string Label(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;

    public static Vector3 Look(string name) => GameObject.Find(name).transform.TransformDirection(Vector3.forward);

    /// <summary>
    /// Looked up on every access, so after a reload it returns the new player.
    /// </summary>
    public static FPS Player => GameObject.Find("Player").GetComponent<FPS>();

    static string Report() => FormattableString.Invariant($"t={Engine.time:0.00} player {Player.transform.position} facing {Look("Player")}")
        + $" camera {GameObject.Find("Main Camera").transform.position} looking {Look("Main Camera")} canMove={Player.canMove}"
        + $" countdown=\"{Label("Countdown")}\" timer={Label("Timmah")} cursor={Cursor.lockState} sounds: {string.Join(", ", Sounds())}";
}
