/*
 * Drives the game from text commands by feeding it synthetic input and running frames. Boot
 * prepares a fresh host: it points PlayerPrefs at the given file, seeds Random when a seed is
 * given, registers the scene builders, starts at "Loading" and runs a tenth of a second. Do then
 * splits each line into a command word and an argument. It dispatches on the word, and for every
 * line it reports whether the host is still running. Tap, Reel and Look carry out the commands
 * that need more than one call: pressing a named button, holding the reel for a time, and printing
 * what is visible.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the player: starts the game and turns each command into input and frames.
/// </summary>
public static class Player
{
    /// <summary>Mouse Y per frame while reeling, on the left half of the reel: a steady clockwise turn.</summary>
    public const float ReelPace = 2f;

    public static void Boot(string prefsFile, int? seed)
    {
        Host.Reset();
        PlayerPrefs.UseFile(prefsFile);
        // Seeding comes before any scene is registered or started, so random choices made while
        // scenes build follow the seed; with no seed, Random keeps whatever state it has.
        if (seed.HasValue)
            Random.InitState(seed.Value);
        Scenes.Register();
        Host.Start("Loading");
        // The loading screen hands over to "Fishing" within its first frames.
        Host.Run(0.1f);
    }

    /// <summary>Runs one command; false once the game has ended.</summary>
    public static bool Do(string line)
    {
        // Splitting into at most two pieces keeps everything after the first word as one argument,
        // so "tap Play Button" yields the command "tap" and the name "Play Button". The argument
        // is trimmed again because extra spaces can remain at its start.
        string[] words = line.Trim().Split(' ', 2, System.StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1].Trim() : "";
        float seconds;
        switch (command)
        {
            // A blank line runs nothing, but it still returns the quit status like any other line.
            case "":
                break;
            case "tap":
                Tap(argument);
                break;
            // The guard is part of the case, so an argument that fails to parse, such as "wait
            // soon" or "wait 0,5", drops through to the default case and is reported as unknown.
            // The invariant culture makes "0.5" parse the same under any locale.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                Host.Run(seconds);
                break;
            // Only "escape" is recognised. The key is set down before the single frame, so the
            // game sees the press during that frame.
            case "key" when argument == "escape":
                Input.SetKeyDown(KeyCode.Escape);
                Host.Frame();
                break;
            case "reel" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                Reel(seconds);
                break;
            case "pause":
            case "resume":
                // "pause" and "resume" share one case; the comparison picks which way the host is
                // switched.
                Host.Pause(command == "pause");
                break;
            case "look":
                Look();
                break;
            case "quit":
                Host.QuitApplication();
                break;
            default:
                Host.Print("unknown command: " + line.Trim());
                break;
        }
        // The quit flag is checked after every command, not only after "quit", so a quit that
        // happens during a wait or a tap also ends the read loop.
        return !Host.Quit;
    }

    static void Tap(string name)
    {
        Button button = null;
        foreach (Button b in Object.FindObjectsOfType<Button>())
        {
            // Names are compared exactly. When several buttons share a name, the first one the
            // search yields is used.
            if (b.name == name)
            {
                button = b;
                break;
            }
        }
        if (button == null)
        {
            Host.Print("no button " + name);
            return;
        }
        if (!button.interactable)
        {
            Host.Print("button " + name + " is off");
            return;
        }
        // Walks from the button up through every ancestor. A disabled GraphicRaycaster at any
        // level blocks the tap, which matches the raycaster that Scenes gives each screen.
        for (Transform t = button.transform; t != null; t = t.parent)
        {
            GraphicRaycaster raycaster = t.GetComponent<GraphicRaycaster>();
            if (raycaster != null && !raycaster.enabled)
            {
                Host.Print("input is off for " + name);
                return;
            }
        }
        // The button is selected first. Then every pointer-down handler on the button's own object
        // runs, so components that react to a press rather than to a click also fire. The click
        // listeners run last.
        EventSystem.current.SetSelectedGameObject(button.gameObject);
        foreach (IPointerDownHandler handler in button.GetComponents<IPointerDownHandler>())
            handler.OnPointerDown(new PointerEventData(EventSystem.current));
        button.onClick.Invoke();
    }

    static void Reel(float seconds)
    {
        // The point sits 50 pixels from the left edge and 50 below the top; on a 800×600 screen
        // that is (50, 550).
        Vector3 onReel = new Vector3(50, Screen.height - 50, 0);
        // Mouse X is zeroed so that the only movement while reeling is the steady vertical pace.
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", ReelPace);
        Input.SetMouse(true, onReel);
        Host.Run(seconds);
        // Clearing the axis and releasing the mouse after the run keeps later commands from
        // reeling on.
        Input.SetAxis("Mouse Y", 0);
        Input.SetMouse(false, onReel);
    }

    static void Look()
    {
        foreach (ScreenHandler screens in Object.FindObjectsOfType<ScreenHandler>())
        {
            foreach (Transform screen in screens.transform)
            {
                // activeSelf reads the screen's own flag, so a screen switched on is listed even
                // if its handler object is inactive.
                if (screen.gameObject.activeSelf)
                    Host.Print("screen: " + screen.name);
            }
        }
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            // Text with zero alpha is skipped, so faded-out messages are not reported.
            if (text.color.a > 0)
                Host.Print("text " + text.name + ": " + text.text);
        }
        foreach (Button button in Object.FindObjectsOfType<Button>())
            Host.Print("button " + button.name + (button.interactable ? "" : " (off)"));
        foreach (Image image in Object.FindObjectsOfType<Image>())
        {
            // Any image filled below 1 counts as a bar, even a button or a transparent one. The
            // placeholder PointBar, filled to 0.5, prints "bar PointBar: 0.50". Other images are
            // listed as pictures only when they are visible and not buttons, and they get "(dark)"
            // when red, green and blue are all zero.
            if (image.fillAmount < 1)
                Host.Print("bar " + image.name + ": " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            else if (image.GetComponent<Button>() == null && image.color.a > 0)
                Host.Print("picture " + image.name + (image.color.r == 0 && image.color.g == 0 && image.color.b == 0 ? " (dark)" : ""));
        }
        // Slider values print with two decimals, in the same "bar" form as part-filled images.
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
            Host.Print("bar " + slider.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
    }
}
