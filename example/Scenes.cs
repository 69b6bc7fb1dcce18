using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects with the field values and button wiring the game's scenes hold:
/// 0 splash, 1 menu, 2 to 4 one level of each kind.
/// </summary>
public static class Scenes
{
    /// <summary>A level: its scripts, letter tiles, target words (shortest first), extra words and clues.</summary>
    public class Level
    {
        /// <summary>
        /// Both are script types added with AddComponent(Type), so each level kind brings its own
        /// pair of classes.
        /// </summary>
        public Type Manager, Tile;
        public string Letters;
        /// <summary>
        /// Every target word's length must index Numbers, 2 to 5 here, since it picks the field
        /// names both scripts receive.
        /// </summary>
        public string[] Words, Extras, Clues;
    }

    /// <summary>
    /// Entry k of this table is built as scene k + 1: RATE is scene 2, OWN scene 3, STONE scene 4.
    /// </summary>
    public static readonly Level[] Levels =
    {
        new Level { Manager = typeof(GMscript), Tile = typeof(Clickcontrol), Letters = "RATE",
            Words = new[] { "EAT", "RATE" }, Extras = new[] { "TEA", "ERA", "ART", "ARE" },
            Clues = new[] { "Have a meal (3)", "A speed or a price (4)" } },
        new Level { Manager = typeof(GMScriptlevel3), Tile = typeof(Clickcontrollevel3), Letters = "OWN",
            Words = new[] { "NO", "OWN" }, Extras = new[] { "ON", "OW" },
            Clues = new[] { "Not yes (2)", "Belonging to you (3)" } },
        new Level { Manager = typeof(GMScriptlevel5), Tile = typeof(Clickcontrollevel5), Letters = "STONE",
            Words = new[] { "ONE", "NOTE", "STONE" }, Extras = new[] { "SET", "TEN", "NEST", "NOSE", "TOE" },
            Clues = new[] { "A single thing (3)", "A short written message (4)", "A small rock (5)" } },
    };

    /// <summary>
    /// Indexed by word length to form field names: a four-letter word such as RATE sets
    /// fourletters, fourletterHints, fourletterhinthintis and fourfinalworld.
    /// </summary>
    static readonly string[] Numbers = { "", "", "two", "three", "four", "five" };

    public static void Register()
    {
        SceneManager.AddScene(0, () => Obj("splash").AddComponent<splashscreen>());
        SceneManager.AddScene(1, Menu);
        for (int i = 0; i < Levels.Length; i++)
        {
            // Copied per pass because the for variable i is one variable shared by all the
            // lambdas; read when a scene loads it would equal Levels.Length and index past the
            // array.
            int n = i + 1;
            SceneManager.AddScene(n + 1, () => BuildLevel(n, Levels[n - 1]));
        }
    }

    static void Menu()
    {
        Transform menu = Obj("menu").transform;
        AudioSource music = Obj("music", menu).AddComponent<AudioSource>();

        // Initializeall first: the scripts below read what it saves.
        Initializeall init = Obj("initializer", menu).AddComponent<Initializeall>();
        // One hidden label per level, such as "Level 1: EAT, RATE", collected into the
        // initializer's wordlist.
        Transform words = Obj("wordlist", menu).transform;
        for (int i = 0; i < Levels.Length; i++)
            init.wordlist.Add(Label("words" + (i + 1), "Level " + (i + 1) + ": " + string.Join(", ", Levels[i].Words), words, false).gameObject);

        Obj("coinbar", menu).AddComponent<setcoins>().currency = Label("coins", "", menu);

        scorecard card = Obj("scorecard", menu).AddComponent<scorecard>();
        // Twelve score labels matched by name to the scorecard fields level1score to level12score;
        // Set throws if one is absent, since GetField then returns null.
        for (int i = 1; i <= 12; i++)
            Set(card, "level" + i + "score", Label("level" + i + "score", "", card.transform));
        card.currency = Label("scorecoins", "", card.transform);

        LevelLoader loader = Loader(menu);

        // Level select: eight pages of six; one button, star image and fox marker a level that can open.
        openlevels select = Obj("levelselect", menu).AddComponent<openlevels>();
        // Pages start hidden; levels go six to a page by (i - 1) / 6, so the four buttons here all
        // land on page 1.
        for (int p = 1; p <= 8; p++)
            select.levelist.Add(Obj("page" + p, select.transform, false));
        select.star0 = Sprite("star0");
        select.star1 = Sprite("star1");
        select.star2 = Sprite("star2");
        select.star3 = Sprite("star3");
        // One pass more than there are levels: with three levels this makes four buttons, the
        // fourth being the placeholder.
        for (int i = 1; i <= Levels.Length + 1; i++)
        {
            // Copied inside the loop so each button's lambda keeps its own scene: button 1 loads
            // scene 2.
            int scene = i + 1;
            Transform page = select.levelist[(i - 1) / 6].transform;
            // The button past the last level stands for levels still to come and loads nothing.
            select.level.Add(Btn("level" + i, i <= Levels.Length ? () => loader.LoadLevelPlay(scene) : (UnityAction)(() => { }), page));
            Image stars = Obj("stars" + i, page).AddComponent<Image>();
            stars.sprite = select.star0;
            select.stars.Add(stars);
            select.fox.Add(Obj("fox" + i, page));
        }

        // Daily wheel: "others" holds the wheel and its spin button.
        GameObject board = Obj("wheelboard", menu);
        SpinWheel wheel = Obj("wheel", board.transform).AddComponent<SpinWheel>();
        wheel.prize = new List<int> { 10, 50, 20, 100, 30, 5, 40, 25 };
        wheel.animationCurves = new List<AnimationCurve> { new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };
        wheel.others = board;
        wheel.button = Btn("spin", wheel.Spin, board.transform).gameObject;
        // The panel holding the done message starts hidden, and its close button only hides it
        // again.
        wheel.panel = Obj("wheelpanel", menu, false);
        Label("wheelmessage", "Daily spin done: come back tomorrow!", wheel.panel.transform);
        Btn("closewheel", () => wheel.panel.SetActive(false), wheel.panel.transform);
        // Five hidden coin objects, one for each wheel field coin1 to coin5.
        GameObject[] coins = Enumerable.Range(1, 5).Select(c => Obj("coin" + c, menu, false)).ToArray();
        wheel.coin1 = coins[0]; wheel.coin2 = coins[1]; wheel.coin3 = coins[2]; wheel.coin4 = coins[3]; wheel.coin5 = coins[4];

        Sound(menu, music);

        ShareAndRate share = Obj("sharing", menu).AddComponent<ShareAndRate>();
        Btn("share", share.OnAndroidTextSharingClick, menu);
        Btn("rate", share.RateUs, menu);
        Btn("watch", share.Unovideo, menu);
        Btn("ads", share.Ads, menu);
        Btn("similarapps", share.Similarapps, menu);

        StreamVideo video = Obj("video", menu).AddComponent<StreamVideo>();
        Btn("freecoins", video.Playvideo, menu);
        Btn("quit", loader.Quit, menu);
    }

    static void BuildLevel(int number, Level data)
    {
        Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Transform ui = Obj("ui").transform;
        AudioSource music = Obj("music", ui).AddComponent<AudioSource>();
        AudioSource chalkSound = Obj("chalksound", ui).AddComponent<AudioSource>();
        // One material shared by the finger line, the chalk line template, the manager and every
        // tile, so a change to it is seen by all of them.
        Material chalk = new Material { name = "chalkpowder" };

        // Added by type from the level table and filled by name below, because the three manager
        // classes are different types.
        MonoBehaviour gm = (MonoBehaviour)Obj("GameManager").AddComponent(data.Manager);
        GameObject note = Obj("notification", ui);
        Label("notificationtext", "Drag across the letters to make the words.", note.transform);
        Btn("closenotification", () => note.SetActive(false), note.transform);
        // The buy panel starts hidden, while the notification above starts shown with the drag
        // instruction.
        GameObject buy = Obj("buypanel", ui, false);
        Label("buytext", "Not enough coins: 25 buys a hint or a clue.", buy.transform);
        Btn("closebuy", () => buy.SetActive(false), buy.transform);

        Set(gm, "BuyPanel", buy);
        Set(gm, "Notificationpanel", note);
        Set(gm, "showword", Label("word", "", ui));
        Transform board = Obj("board").transform;
        foreach (string word in data.Words)
        {
            // EAT gives three, so the manager receives threeletters, threeletterHints and
            // threeletterhinthintis; two words of the same length would write the same fields, the
            // later one winning.
            string n = Numbers[word.Length];
            // Slots are named by length and position, slot3_1 to slot3_3 for EAT, and get a
            // TextMesh but no script.
            GameObject[] slots = Enumerable.Range(1, word.Length).Select(i => Obj("slot" + word.Length + "_" + i, board)).ToArray();
            foreach (GameObject slot in slots)
                slot.AddComponent<TextMesh>();
            Set(gm, n + "letters", slots);
            Set(gm, n + "letterHints", slots);
            // The answer split into one-letter strings: EAT gives E, A, T.
            Set(gm, n + "letterhinthintis", word.Select(c => c.ToString()).ToArray());
        }

        GameObject line = Obj("fingerline");
        line.AddComponent<LineRenderer>().material = chalk;
        // Taken out of the scene so it is neither updated nor shown, only copied by Instantiate.
        GameObject perline = Engine.MakeAsset(new GameObject("chalkline"));
        perline.AddComponent<LineRenderer>().material = chalk;
        Set(gm, "line", line);
        Set(gm, "chalkpowder", chalk);
        Set(gm, "ofline", new Texture { name = "offline" });
        Set(gm, "extrawords", data.Extras.ToList());
        // SendMessage calls the named method on every script of the manager object, so these
        // buttons work whichever manager class the level uses.
        Set(gm, "hintbutton", Btn("hint", () => gm.SendMessage("Hintreveal"), ui));
        Set(gm, "cluebutton", Btn("clue", () => gm.SendMessage("Cluereveal"), ui));
        Set(gm, "cluehints", data.Clues);
        Set(gm, "cluehinttext", Label("cluetext", "", ui));
        Btn("shuffle", () => gm.SendMessage("Shuffle"), ui);
        foreach (string colour in new[] { "white", "blue", "yellow", "pink" })
            Btn(colour, () => gm.SendMessage("set" + colour + "col"), ui);

        // Popup, extra-word marker and game-complete panel start hidden; the three stars are
        // hidden children of the complete panel.
        GameObject popup = Obj("popup", ui, false);
        Text popupText = Label("popuptext", "", popup.transform);
        GameObject matka = Obj("extraword", ui, false);
        Slider slider = Obj("extraslider", ui).AddComponent<Slider>();
        Text count = Label("extracount", "", ui);
        GameObject complete = Obj("gamecomplete", ui, false);
        GameObject[] stars = Enumerable.Range(1, 3).Select(s => Obj("star" + s, complete.transform, false)).ToArray();
        Text coins = Label("coins", "", ui);
        // The coin bar and the manager write to the same label.
        Obj("coinbar", ui).AddComponent<setcoins>().currency = coins;
        Set(gm, "currency", coins);
        LevelLoader loader = Loader(ui);
        // Home sits inside the complete panel and returns to the menu, scene 1.
        Btn("home", () => loader.LoadLevelPlay(1), complete.transform);
        Btn("reload", loader.ReloadLevel, ui);
        Sound(ui, music, chalkSound);

        Transform wheel = Obj("letters").transform;
        wheel.position = new Vector3(0, -2, 0);
        List<GameObject> tiles = new List<GameObject>();
        for (int i = 0; i < data.Letters.Length; i++)
        {
            GameObject tile = Obj("tile" + (i + 1), wheel);
            // Tile i sits at angle 2πi/n from the top, going clockwise at radius 1.5; for RATE, n
            // is 4 and R, A, T, E land at (0, 1.5), (1.5, 0), (0, -1.5) and (-1.5, 0) from the
            // centre.
            double a = 2 * Math.PI * i / data.Letters.Length;
            // Rounding to two places drops floating-point residue such as sin(π) coming out near
            // 1e-16, so the positions come out exact.
            tile.transform.localPosition = new Vector3((float)Math.Round(1.5 * Math.Sin(a), 2), (float)Math.Round(1.5 * Math.Cos(a), 2), 0);
            tile.AddComponent<TextMesh>().text = data.Letters[i].ToString();
            tile.AddComponent<Animator>();
            // Each tile gets its own script instance, but every reference set below except center
            // points at objects shared by all tiles.
            MonoBehaviour c = (MonoBehaviour)tile.AddComponent(data.Tile);
            Set(c, "aud", chalkSound);
            Set(c, "center", tile);
            Set(c, "chalk", new AudioClip { name = "chalk" });
            Set(c, "perline", perline);
            // One field per target word named by its length: for level 1, threefinalworld is EAT
            // and fourfinalworld is RATE.
            foreach (string word in data.Words)
                Set(c, Numbers[word.Length] + "finalworld", word);
            Set(c, "popup", popup);
            Set(c, "popuptext", popupText);
            Set(c, "matka", matka);
            Set(c, "Notificationpanel", note);
            Set(c, "BuyPanel", buy);
            Set(c, "chalkpowder", chalk);
            Set(c, "Gamecomplete", complete);
            Set(c, "star1", stars[0]);
            Set(c, "star2", stars[1]);
            Set(c, "star3", stars[2]);
            Set(c, "level", number);
            Set(c, "countextra", count);
            // The tile's extrawords field takes the slider, whereas the manager's field of that
            // name took the list of extra words.
            Set(c, "extrawords", slider);
            // The number of extra words, 4 for level 1.
            Set(c, "extrawordcounting", data.Extras.Length);
            tiles.Add(tile);
        }
        // Tiles in letter order, clockwise from the top.
        Set(gm, "Letters", tiles.ToArray());

        navigation guide = Obj("guide", ui).AddComponent<navigation>();
        guide.hand = new List<GameObject> { Obj("hand1", ui, false), Obj("hand2", ui, false) };
        Obj("sparkle", ui).AddComponent<dissapear>();
        Label("welcome", "Level " + number, ui).gameObject.AddComponent<dissapearinseconds>();
    }

    static LevelLoader Loader(Transform parent)
    {
        LevelLoader loader = Obj("loader", parent).AddComponent<LevelLoader>();
        // The loading screen starts hidden and holds the progress slider.
        loader.loadingscreen = Obj("loadingscreen", parent, false);
        loader.slider = Obj("loadingbar", loader.loadingscreen.transform).AddComponent<Slider>();
        return loader;
    }

    /// <summary>The mute and unmute buttons call enablesound and swap with each other.</summary>
    static void Sound(Transform parent, params AudioSource[] sources)
    {
        enablesound sound = Obj("sound", parent).AddComponent<enablesound>();
        sound.audi = sources;
        // The lambdas read sound.mute and sound.unmute only when clicked, by which time both
        // fields are set; each button hides itself and shows the other.
        sound.mute = Btn("mute", () => { sound.setmute(); sound.mute.SetActive(false); sound.unmute.SetActive(true); }, parent).gameObject;
        sound.unmute = Btn("unmute", () => { sound.setunmute(); sound.unmute.SetActive(false); sound.mute.SetActive(true); }, parent).gameObject;
    }

    /// <summary>Sets a serialized field by name, as a scene file does.</summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root of the scene.
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, string text, Transform parent, bool active = true)
    {
        Text label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, UnityAction onClick, Transform parent)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Sprite Sprite(string name) => new Sprite { name = name };
}
