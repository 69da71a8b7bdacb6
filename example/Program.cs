/*
 * Runs the game from the console. Main registers the scenes, loads the scene named by the first
 * argument (or LoadingScene), then passes each typed line to Run and prints any reply. Run turns a
 * command into one of four things: engine frames, a two-frame touch, a click on a menu, or a scene
 * load. Show builds a text snapshot of the active objects and GlobalVar's game state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts a scene and turns typed lines into frames, touches and presses.
/// </summary>
public static class Program
{
    const string Help = "commands: tap left|right, press NAME, wait SECONDS, click LABEL, load SCENE, show";

    public static void Main(string[] args)
    {
        Scenes.Register();
        // An unknown scene name makes Load log an error and return false, so the program ends
        // before reading any input.
        if (!Engine.Load(args.Length > 0 ? args[0] : "LoadingScene")) return;
        Console.WriteLine(Help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            if (output != null) Console.WriteLine(output);
        }
    }

    public static string Run(string line)
    {
        // The line splits into at most two parts, so the argument keeps inner spaces: "click Log
        // Event" gives "Log Event". A blank line has no words and hits case null, so nothing is
        // printed.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                return null;
            // A guard that fails, as in "tap up", falls through to default and returns Help. With
            // Screen.width at its default 1080, a left tap lands at x 270 and a right tap at x
            // 810.
            case "tap" when argument == "left" || argument == "right":
                Touch(argument == "left" ? Screen.width / 4f : Screen.width * 3 / 4f);
                return null;
            case "press":
                // Find only sees active objects, so a button under a hidden panel is reported
                // missing, just like an unknown name.
                EventTrigger trigger = GameObject.Find(argument)?.GetComponent<EventTrigger>();
                if (trigger == null) return "no button " + argument + " on the screen";
                // The trigger's enter and up actions run in the frame where the touch begins,
                // after that frame's Start calls and before its Updates.
                Touch(Screen.width / 2f, () => { trigger.pointerEnter(); trigger.pointerUp(); });
                return null;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // Seconds become whole frames, at least one. At the default 1/60 s step, 0.5 s is
                // 30 frames, while 0 or a negative value still steps once. A number that will not
                // parse fails the guard and returns Help.
                for (int frame = Math.Max(1, (int)Math.Round(seconds / Engine.step)); frame > 0; frame--) Engine.Step();
                return null;
            case "click":
                // Draw with no label runs GetGui only to collect the menu's button labels, and the
                // first active menu listing the label is picked. The second Draw marks that label
                // clicked, so its Button call returns true. The status printed is whatever the
                // handler set during that call.
                MenuBase menu = Menus().FirstOrDefault(m => m.Draw().Contains(argument));
                if (menu == null) return "no button " + argument + " in the menus";
                menu.Draw(argument);
                return menu.gameObject.name + " status: " + menu.Status;
            case "load":
                return Engine.Load(argument) ? null : "no scene " + argument;
            case "show":
                return Show();
            default:
                return Help;
        }
    }

    // A touch begins in one frame and ends in the next; the events come before that frame's Updates.
    static void Touch(float x, Action events = null)
    {
        var position = new Vector2(x, Screen.height / 2f);
        Engine.Step(new[] { new Touch { position = position, phase = TouchPhase.Began } }, events);
        Engine.Step(new[] { new Touch { position = position, phase = TouchPhase.Ended } });
    }

    static IEnumerable<MenuBase> Menus() =>
        Engine.ActiveObjects().Select(o => o.GetComponent<MenuBase>()).Where(m => m != null);

    public static string Show()
    {
        var lines = new List<string> { "scene: " + Engine.sceneName };
        var panels = new List<string>();
        var stamps = new List<string>();
        foreach (GameObject shown in Engine.ActiveObjects())
        {
            // Text whose alpha is 0.01 or less is left out, so a fully faded label does not
            // appear.
            if (shown.GetComponent<Text>() is Text text && text.color.a > 0.01f) lines.Add(shown.name + ": " + text.text.Replace("\n", " "));
            if (shown.GetComponent<Image>() is Image image) panels.Add(shown.name + (image.sprite != null ? " (" + image.sprite.name + ")" : ""));
            if (shown.GetComponent<Slider>() is Slider slider) lines.Add(shown.name + ": " + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + "/" + slider.maxValue);
            if (shown.GetComponent<StampSetColor>() is StampSetColor stamp && (stamp.stampType == "approve" || stamp.stampType == "reject")
                && shown.GetComponent<Renderer>().enabled) stamps.Add(shown.name);
            if (shown.GetComponent<createPaperStack>() != null) lines.Add(shown.name + ": " + shown.transform.childCount + " papers");
            if (shown.GetComponent<animateOnClick>() != null) lines.Add("pile: " + Enumerable.Range(0, shown.transform.childCount).Count(i => shown.transform.GetChild(i).gameObject.activeSelf) + " papers");
            if (shown.GetComponent<StampGameScript>() != null) lines.Add("stamp: " + shown.GetComponent<SpriteRenderer>().sprite?.name);
            if (shown.GetComponent<MenuBase>() is MenuBase menu)
                lines.Add(shown.name + " [" + string.Join(", ", menu.Draw()) + "] status: " + menu.Status);
        }
        if (panels.Count > 0) lines.Add("panels: " + string.Join(", ", panels));
        if (stamps.Count > 0) lines.Add("stamps shown: " + string.Join(", ", stamps));
        // currentLayer is used as a 1-based index into cardsMain, and the checks keep it in range;
        // with no layer or no cards the line is skipped.
        if (GlobalVar.currentLayer >= 1 && GlobalVar.cardsMain.Count >= GlobalVar.currentLayer && GlobalVar.cardList.Count >= 1)
            lines.Add("top paper: " + Colour(GlobalVar.cardsMain[GlobalVar.currentLayer - 1].GetComponent<Renderer>().material.color));
        return string.Join(Environment.NewLine, lines);
    }

    static string Colour(Color color)
    {
        ColorUtility.TryParseHtmlString("#FFE519FF", out Color fever);
        // Struct equality compares every channel exactly, so a colour partway through a blend
        // matches none of the three and reads "not drawn yet".
        return color.Equals(fever) ? "fever" : color.Equals(GlobalVar.approvePaperColor) ? "approve"
            : color.Equals(GlobalVar.rejectPaperColor) ? "reject" : "not drawn yet";
    }
}
