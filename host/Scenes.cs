// The host's scene builders: Unity's scene files are not here, so each scene's objects are made in
// code, with the components from src/, their public fields set as the scene sets them and each
// button's onClick wired to its method. Sprites and clips are blank named placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register() {
        Engine.scenes["Menu"] = Menu;
    }

    static void Menu() {
        var audio = Obj("AudioPlayer");
        audio.AddComponent<AudioSource>();
        var manager = audio.AddComponent<AudioManager>();
        manager.icons = Sprites("sound on", "sound off", "music on", "music off");
        manager.clips = new[] { new AudioClip("music 1"), new AudioClip("music 2") };
        var menu = Obj("Menu").AddComponent<Menu>();
        Button("Play", menu.Play);
        Button("Shop", menu.Shop);
        Button("Achievements", menu.Achievments);
        menu.signInBtn = Label("Label", "Sign In", Button("SignIn", () => menu.SignIn(true)));
        Button("Wipe", menu.Wipe);
        menu.coinBalance = Label("Coins", "0");
        AudioButtons();
        Obj("Cloud").AddComponent<CloudMenu>().speed = 1;
    }

    /// <summary>Every scene holds these two, since AudioManager looks them up after each load.</summary>
    static void AudioButtons() {
        Button("Sound", null).AddComponent<FindMuteSound>();
        Button("Music", null).AddComponent<FindMuteMusic>();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
        var o = new GameObject(name);
        if (parent) o.transform.parent = parent.transform;
        o.transform.position = new Vector3(x, y);
        return o;
    }

    static Sprite[] Sprites(params string[] names) {
        return names.Select(n => new Sprite(n)).ToArray();
    }

    static Text Label(string name, string text, GameObject parent = null) {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, Action click, GameObject parent = null) {
        var o = Obj(name, parent);
        o.AddComponent<Image>().sprite = new Sprite("button");
        var button = o.AddComponent<Button>();
        if (click != null) button.onClick.AddListener(click);
        return o;
    }
}
