// The host's scene builders: Unity's scene files are not here, so each scene's objects are made in
// code, with the components from src/, their public fields set as the scene sets them and each
// button's onClick wired to its method. Sprites and clips are blank named placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order of these entries sets each scene's build index, which Engine passes with
    /// OnLevelWasLoaded: Menu 0, Game 1, Gameover 2, Shop 3.
    /// </summary>
    public static void Register() {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = Game;
        Engine.scenes["Gameover"] = Gameover;
        Engine.scenes["Shop"] = Shop;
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
        // The Sign In button passes true to SignIn. menu.signInBtn holds the Text of its child
        // "Label" (path SignIn/Label), not the button itself.
        menu.signInBtn = Label("Label", "Sign In", Button("SignIn", () => menu.SignIn(true)));
        Button("Wipe", menu.Wipe);
        menu.coinBalance = Label("Coins", "0");
        AudioButtons();
        Obj("Cloud").AddComponent<CloudMenu>().speed = 1;
    }

    /// <summary>The five skins that the shop sells, each with a sprite for either facing.</summary>
    static readonly string[] skins = { "skin 0", "skin 1", "skin 2", "skin 3", "skin 4" };

    /// <summary>With the 540 x 960 screen and an orthographic size of 5 the walls stand at x = +-2.42.</summary>
    static void Game() {
        // Every game script sits on this one camera object, tagged MainCamera and placed at z -10,
        // while the scene's other objects stay at z 0.
        var camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().backgroundColor = new Color(0.5f, 0.8f, 1);
        var game = camera.AddComponent<Game>();
        camera.AddComponent<CameraMove>();
        var level = camera.AddComponent<RenderLevel>();
        var meteors = camera.AddComponent<MeteorShower>();
        var clouds = camera.AddComponent<SpawnCloud>();
        camera.AddComponent<FPS>();
        camera.AddComponent<AudioSource>().clip = new AudioClip("meteor warning");

        // The wall is on layer 8, which is the only bit set in the player's wallLayer mask below
        // (1 << 8 = 256).
        var wall = Box("Wall", "wall", 0.4f, 1.5f);
        wall.layer = 8;
        wall.AddComponent<Destroy>();
        // Engine.Prefab takes each template out of the scene right after it is built, so it gets
        // no messages and GameObject.Find can't see it. The platform is 4.4 wide, as is each
        // obstacle's scoring line.
        level.Elements = new[] { Engine.Prefab(Box("Platform", "platform", 4.4f, 2.5f)), Engine.Prefab(wall) };
        // Each side has one obstacle, with spikes 1 wide centred at x -1.72 or 1.72, so they reach
        // from 1.22 to 2.22 off centre.
        level.ObstaclesLeft = new[] { Obstacle(-1.72f) };
        level.ObstaclesRight = new[] { Obstacle(1.72f) };

        var meteor = Box("Meteor", "meteor", 1, 1, true);
        meteor.tag = "Meteor";
        meteor.AddComponent<Rigidbody2D>();
        meteors.meteor = Engine.Prefab(meteor);
        meteors.warning_left = Image("WarningLeft", "warning", false);
        meteors.warning_right = Image("WarningRight", "warning", false);
        clouds.clouds = new[] { Drifting("Cloud") };
        clouds.stars = new[] { Drifting("Star") };

        // Standing on the start platform, so that the camera, 3 above, starts at its first chunk.
        var player = Box("Player", "skin 0", 0.5f, 0.5f, false, null, 0, -2.875f);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>().clip = new AudioClip("jump");
        var controller = player.AddComponent<Player>();
        controller.sprite = new Sprite[2];
        // The ten sprites run "skin 0 a", "skin 0 b" through "skin 4 b". alias[k] = 2k is the
        // index of skin k's first sprite: skin 3 gives 6, which is "skin 3 a", with "skin 3 b" at
        // 7.
        controller.skins = Sprites(skins.SelectMany(n => new[] { n + " a", n + " b" }).ToArray());
        controller.alias = new[] { 0, 2, 4, 6, 8 };
        controller.wallLayer = new LayerMask { value = 1 << 8 };
        // The shield sprite is a child at the player's own position and starts hidden.
        var shieldSprite = Obj("Shield", player);
        shieldSprite.AddComponent<SpriteRenderer>().sprite = new Sprite("shield");
        shieldSprite.SetActive(false);
        // The shield button carries the tag ShieldBtn and has an inactive Progress image as its
        // child.
        var shield = Button("ShieldBtn", controller.ActivateShield);
        shield.tag = "ShieldBtn";
        Image("Progress", "progress", false, shield);

        game.player = player;
        game.playerController = controller;
        game.scoreCounter = Label("Score", "0");
        game.gameoverScreen = Obj("GameoverScreen");
        Button("Continue", game.Continue, game.gameoverScreen);
        Button("NoThanks", game.Over, game.gameoverScreen);
        // Each overlay is switched off only after its children are made. Load wakes only active
        // roots, so the behaviours under an overlay get Awake and OnEnable only when it is later
        // activated.
        game.gameoverScreen.SetActive(false);
        game.continueScreen = Obj("ContinueScreen");
        game.continueTimer = Label("Timer", "", game.continueScreen);
        game.continueScreen.SetActive(false);
        game.pauseScreen = Obj("PauseScreen");
        Button("Resume", game.Pause, game.pauseScreen);
        Button("Home", game.Home, game.pauseScreen);
        game.pauseScreen.SetActive(false);
        // Both Pause and the overlay's Resume call game.Pause.
        game.pauseBtn = Button("Pause", game.Pause);
        game.tutorial = Image("Tutorial", "tutorial");
        // Sprite() lowercases the name, so these templates show the sprites "plane" and "sputnik".
        game.plane = Engine.Prefab(Sprite("Plane"));
        game.sputnik = Engine.Prefab(Sprite("Sputnik"));
        game.firstLayerCol = new Color(0.05f, 0.05f, 0.2f);
        AudioButtons();
    }

    static void Gameover() {
        var over = Obj("GameOver").AddComponent<GameOver>();
        over.score = Label("Score", "0");
        over.highscore = Label("Highscore", "0");
        over.coins = Label("Coins", "0");
        // The leaderboard field holds the button's GameObject, not its Button component.
        over.leaderboard = Button("Leaderboard", over.Leaderbords);
        Button("Menu", over.Menu);
        AudioButtons();
    }

    /// <summary>Skin 0 is the default and owned; skin 4 is also the promotion's.</summary>
    static void Shop() {
        var shop = Obj("Shop").AddComponent<Shop>();
        // The shop's arrays line up by index with skins, so "skin 0" costs 0 and "skin 4" costs
        // 100. item_name is this same array, not a copy.
        shop.item_name = skins;
        shop.item_sprite = Sprites(skins);
        shop.item_price = new[] { 0, 20, 40, 60, 100 };
        shop.balance = Label("Balance", "0");
        shop.title = Label("Title", "");
        shop.skinImg = Image("Skin", "skin 0").GetComponent<Image>();
        shop.price = Label("Price", "");
        // Buy gets no listener here, and its caption is the child Label reading "Select".
        shop.btn = Button("Buy", null);
        Label("Label", "Select", shop.btn);
        Button("Next", shop.Next);
        Button("Prev", shop.Prev);
        Button("GetCoins", shop.GetCoin);
        Button("Menu", shop.Menu);
        shop.popup = Obj("Popup");
        shop.popup_text = Label("PopupText", "", shop.popup);
        Button("ClosePopup", shop.ClosePopup, shop.popup);
        shop.popup.SetActive(false);

        var promotion = Obj("Promotion").AddComponent<Promotion>();
        promotion.Promo = Obj("Promo");
        promotion.Promo_text = Label("PromoText", "", promotion.Promo);
        // Item_images shares the Sprite object of item_sprite[4], while PromoImage gets a new
        // Sprite of the same name.
        promotion.Item_images = new[] { shop.item_sprite[4] };
        promotion.Promo_image = Image("PromoImage", "skin 4", true, promotion.Promo).GetComponent<Image>();
        Button("Watch", promotion.ShowAd, promotion.Promo);
        Button("ClosePromo", promotion.ClosePopup, promotion.Promo);
        promotion.Promo.SetActive(false);
        AudioButtons();
    }

    /// <summary>An obstacle reaching in from its wall, with the line across the shaft that scores.</summary>
    static GameObject Obstacle(float x) {
        // The obstacle's root has no collider of its own. It carries Destroy, and Engine.Prefab
        // takes its two children out of the scene along with it.
        var obstacle = Obj("Obstacle");
        obstacle.AddComponent<Destroy>();
        Box("Spikes", "spikes", 1, 0.4f, true, obstacle, x).tag = "Obstacle";
        // The scoring line has no sprite, spans 4.4 across the middle whatever x the spikes take,
        // and is a trigger.
        Box("Line", null, 4.4f, 0.1f, true, obstacle).tag = "Count Points";
        return Engine.Prefab(obstacle);
    }

    static GameObject Drifting(string name) {
        var o = Sprite(name);
        o.AddComponent<CloudMovement>();
        o.AddComponent<Destroy>();
        return Engine.Prefab(o);
    }

    static GameObject Sprite(string name) {
        var o = Obj(name);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower());
        return o;
    }

    /// <summary>
    /// x and y are offsets from the parent's position, or world coordinates when there is no
    /// parent. A null sprite leaves the object with only a collider.
    /// </summary>
    static GameObject Box(string name, string sprite, float width, float height, bool trigger = false, GameObject parent = null, float x = 0, float y = 0) {
        var o = Obj(name, parent, x, y);
        if (sprite != null) o.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return o;
    }

    /// <summary>
    /// active is applied after the Image is added. Setting it false during building sends no
    /// OnDisable, because Sleep reaches only awake behaviours and Load wakes objects only after the
    /// builder returns.
    /// </summary>
    static GameObject Image(string name, string sprite, bool active = true, GameObject parent = null) {
        var o = Obj(name, parent);
        o.AddComponent<Image>().sprite = new Sprite(sprite);
        o.SetActive(active);
        return o;
    }

    /// <summary>Every scene holds these two, since AudioManager looks them up after each load.</summary>
    static void AudioButtons() {
        Button("Sound", null).AddComponent<FindMuteSound>();
        Button("Music", null).AddComponent<FindMuteMusic>();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
        var o = new GameObject(name);
        if (parent) o.transform.parent = parent.transform;
        // The parent is set first and the position after, so x and y are measured from the parent.
        // Obj("Shield", player) thus lands on the player, at (0, -2.875).
        o.transform.position = (parent ? parent.transform.position : new Vector3()) + new Vector3(x, y);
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
        // Every button is an Image with the sprite "button" plus a Button. The GameObject is
        // returned so that callers can tag it or hang children on it.
        var o = Image(name, "button", true, parent);
        var button = o.AddComponent<Button>();
        if (click != null) button.onClick.AddListener(click);
        return o;
    }
}
