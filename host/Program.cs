// The console host: it does the engine's part that Unity's player does on a phone. It builds each
// scene's objects in code (Scenes.cs), loads "Menu", then reads commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main() {
        // Launch has to come first, so the Menu scene is built and through its first frame before
        // the first line is read. The loop stops when ReadLine gives null at the end of input.
        Launch();
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>Loads the Menu and runs its first frame.</summary>
    public static void Launch() {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        // Engine.Frame ends by loading Engine.pending if it is set. Its Load builds that scene and
        // sends Awake, OnEnable and Start to the new objects.
        Engine.Frame();
    }

    public static void Execute(string line) {
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0]) {
            case "wait":
                // Engine.Run steps Math.Round(S / 0.02) frames, so "wait 1.5" runs 75 frames.
                Engine.Run(Number(words[1]));
                break;
            case "tap":
                // X and Y count only together. "tap" or "tap 100" touches (Screen.width / 2,
                // Screen.height / 2), the screen centre.
                Tap(words.Length > 2 ? Number(words[1]) : Screen.width / 2f, words.Length > 2 ? Number(words[2]) : Screen.height / 2f);
                break;
            case "click":
                Click(words[1]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: wait S | tap [X Y] | click NAME | show");
                break;
        }
    }

    static float Number(string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>A touch at screen pixel (x, y), from the bottom left, begins in the next frame.</summary>
    public static void Tap(float x, float y) {
        // The touch is set before the frame so that Update sees it. Engine.Frame empties
        // Input.touches at its end, so the touch lasts exactly one frame.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
        Engine.Frame();
    }

    public static void Click(string name) {
        // Takes the first active object, in creation order, that both has a Button and bears the
        // name. Objects of that name without a Button are passed over.
        var button = Engine.Active().Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == name);
        if (button == null) {
            Console.WriteLine("no active button " + name);
            return;
        }
        // Calls the listeners directly, with no hit test, so UI lying over the button doesn't
        // block it. The frame after lets Update and any pending scene load react.
        button.onClick.Invoke();
        Engine.Frame();
    }

    public static void Show() {
        Console.WriteLine("scene: " + Engine.scene);
        var camera = Camera.main;
        foreach (var o in Engine.Active()) {
            var sprite = o.GetComponent<SpriteRenderer>();
            // Sprites are listed only within the camera's vertical view. With an orthographic size
            // of 5 and the camera at y 0, that is those from y -5 to 5. None are listed while
            // Camera.main gives null.
            if (sprite != null && camera != null && Math.Abs(o.transform.position.y - camera.transform.position.y) <= camera.orthographicSize) {
                Console.WriteLine(Path(o) + " [" + sprite.sprite.name + "] at " + (Vector2)o.transform.position);
            }
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            if (text != null) Console.WriteLine(Path(o) + ": " + text.text);
            if (image != null) {
                Console.WriteLine(Path(o) + " [" + (image.sprite ? image.sprite.name : "none") + "]"
                    + (image.color.ToString() == Color.white.ToString() ? "" : " " + image.color));
            }
        }
        // Engine.labels holds only the last frame's OnGUI labels, since each frame clears it
        // first.
        foreach (var label in Engine.labels) Console.WriteLine("label: " + label);
    }

    /// <summary>
    /// Builds the path from the root down, e.g. "GameoverScreen/Continue".
    /// </summary>
    static string Path(GameObject o) {
        var parent = o.transform.parent;
        return parent == null ? o.name : Path(parent.gameObject) + "/" + o.name;
    }
}
