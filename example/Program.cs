/*
 * Main starts the host with the tick count as seed, then hands each input line to Execute and
 * prints its reply until a script requests quitting or input ends. Execute splits the line into
 * words and dispatches on the first one; most commands look objects up by path through Get. An
 * ArgumentException, such as Get's for a missing object, prints as a bare message. Any other
 * exception, including a bad number or a missing word, prints in full, and the loop reads on.
 * Start can also be called directly with a chosen seed.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The console host: does Unity's part for the game's scripts. It builds the scenes, loads scene 0
/// and turns each typed command into what the engine would do (frames, clicks, joystick, contacts).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start(Environment.TickCount);
        string line;
        // Console.ReadLine gives null at end of input, which ends the loop as Host.QuitRequested
        // does; the flag is checked before reading, so a command that quits is the last one run.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.WriteLine(Execute(line));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                // As Unity does, a script's exception is printed and play goes on.
                Console.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// Scene 0 is the menu, tied to HuntMenu by Scenes.Register.
    /// </summary>
    public static void Start(int seed)
    {
        Host.Reset(seed);
        Scenes.Register();
        Host.Load(0);
    }

    public static string Execute(string line)
    {
        // RemoveEmptyEntries lets several spaces separate words, so "run   2" gives the words run
        // and 2; a blank line gives none and an empty reply.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        switch (a[0])
        {
            case "load":
                // The scene loads at the end of this frame and plays its first frame.
                Application.LoadLevel(int.Parse(a[1]));
                Host.Frame();
                return "loaded scene " + a[1];
            case "run":
                // The reply shows Time.time with two decimals after the run; the invariant culture
                // makes a dot the decimal mark on input and output alike.
                Host.Run(float.Parse(a[1], CultureInfo.InvariantCulture));
                return string.Format(CultureInfo.InvariantCulture, "time {0:0.00}, frame {1}", Time.time, Time.frameCount);
            case "click":
                // A hidden button, or one on a hidden panel, can't be clicked.
                GameObject button = Get(a[1]);
                if (!button.active) return "not active";
                // An object without a Button gives null here, and the resulting exception is
                // printed in full by Main.
                button.GetComponent<Button>().onClick.Invoke();
                return "clicked " + a[1];
            case "send":
                // The optional fourth word is the argument: a whole number goes as an int, so
                // "send X M 3" passes 3, any other word as the string itself, and with no fourth
                // word null is passed.
                object arg = a.Length < 4 ? null : int.TryParse(a[3], out int n) ? n : a[3];
                Get(a[1]).SendMessage(a[2], arg);
                return "sent " + a[2] + " to " + a[1];
            case "axis":
                Host.SetAxes(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture));
                return "axis " + a[1] + " " + a[2];
            case "look":
                // The first active object tagged Player turns to face the named one; in scene 1
                // that is the hunter.
                Transform player = GameObject.FindGameObjectWithTag("Player").transform;
                player.rotation = Quaternion.LookRotation(Get(a[1]).transform.position - player.position);
                return "Player faces " + a[1];
            case "touch":
            case "leave":
                GameObject self = Get(a[1]), other = Get(a[2]);
                if (!self.active || !other.active) return "not active";
                // Only the first object receives the message, with the second's Collider as its
                // argument.
                self.SendMessage(a[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
                return a[2] + (a[0] == "touch" ? " touches " : " leaves ") + a[1];
            case "show":
                // With a path, Show describes that object; without one, Roots lists the top-level
                // objects by name.
                return a.Length > 1 ? Show(Get(a[1])) : Roots();
            case "prefs":
                StringBuilder prefs = new StringBuilder();
                foreach (var p in Host.Prefs) prefs.Append(p.Key + "=" + p.Value + "\n");
                // TrimEnd drops the final newline; with no saved prefs the reply is empty.
                return prefs.ToString().TrimEnd();
        }
        return "unknown command " + a[0];
    }

    static GameObject Get(string path)
    {
        GameObject go = Host.Find(path);
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    static string Show(GameObject go)
    {
        // activeSelf is the object's own flag, so a child of a hidden panel can show active=True
        // while click and touch treat it as inactive.
        string s = go.name + ": active=" + go.activeSelf + " position=" + go.transform.position;
        if (!go.transform.rotation.Equals(Quaternion.identity)) s += " rotation=" + go.transform.rotation.eulerAngles;
        // A pattern test fails on the null GetComponent gives for a missing component, so only
        // components present add their part.
        if (go.GetComponent<Text>() is Text text) s += " text=\"" + text.text + "\"";
        if (go.GetComponent<Bar>() is Bar bar) s += " bar=" + bar.pcur + "/" + bar.pmax;
        if (go.GetComponent<Camera>() is Camera cam) s += " fieldOfView=" + cam.fieldOfView;
        if (go.GetComponent<Ammo>() is Ammo ammo) s += " ammo=" + ammo.ammoCount + "/" + ammo.Max_ammoCount;
        if (go.GetComponent<DinoBotController>() is DinoBotController dino) s += " health=" + dino.healthCurrent;
        if (go.GetComponent<BotController>() is BotController bot) s += " health=" + bot.healthCurrent;
        if (go.GetComponent<Animation>() is Animation anim) s += " animation=" + anim.playing;
        if (go.GetComponent<Animator>() is Animator animator) s += " switch=" + animator.GetInteger("switch");
        if (go.GetComponent<Renderer>() is Renderer renderer) s += " rendered=" + renderer.enabled;
        if (go.GetComponent<Rigidbody>() is Rigidbody body) s += " velocity=" + body.velocity + " force=" + body.addedForce + " torque=" + body.addedTorque;
        return s;
    }

    static string Roots()
    {
        StringBuilder s = new StringBuilder("roots:");
        foreach (GameObject go in Host.Roots) s.Append(' ').Append(go.name);
        return s.ToString();
    }
}
