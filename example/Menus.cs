using System;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The menus: scene 0 (splash, main menu, options, control mapper) and scene 2 (versus set-up and map
/// selector). Selection goes through EventSystem.current (Move along the Navigation set here, Submit
/// clicks); "proceed"/"cancel" come from Rewired (SYSTEM: Return/Escape).
///
/// API
///   Scenes.MainMenu()    scene 0. Roots: "EventSystem"; "splash" (splashscreen: 8 s, or a proceed press
///                        once PlayerPrefs firstuse is 1); "hidecursor"; "mainmenu" (Select, disabled until
///                        the splash ends) with the buttons "Campaign" (above Versus: "campaign load" sets
///                        gametype "campaign" and loads scene 2), "Versus" (opens "versus intro": cancel goes back,
///                        proceed loads scene 2 behind the loading image), "Training" (lodlevel "online"),
///                        "Controls" (opencontrol), "Options" (opens the options panel); "loadingparent"
///                        (persistent until the next load, neededtofind.GO = "loading"); "Main Camera"
///                        (Trackpostprocess), "menu particles" (qualitytracking), "2DLight" (lightManager);
///                        "QualitySettingsMenu" (persistent settingsMenu; child "options" = the panel, also
///                        gamechooser.qualitysettingsmenu: "fx volume", "music volume", "shadows",
///                        "dynamic rigidbodies" (optionslider DynamicRigidbodies), "back");
///                        "control map" (persistent closecontrolmapper: "remapping menu" / tab "keyboard" /
///                        "keyboard menu" with one changeabinding button "pN action" per keyboard player 4, 5
///                        and action Jump, Attack, plus "restore"); Master() (mastergame) given changeMusic
///                        and its "musics" (menu, versus, training tracks and two per world set).
///   Scenes.VersusMenu()  scene 2. The campaign's MissionSelect() (shown in campaign mode only) and
///                        "VersusMenu" (SetgameType deathmatch; disableifcampaign) holding "map selector" (inactive:
///                        buttons m1..m6 and "rdm" with mapSelectorMaster and musicselector, "random map"
///                        (randomload: rematch loads a random map); cancel goes back) and "AI menu" (the
///                        set-up; proceed opens the map selector): "mode" with "mode left"/"mode right" (the
///                        carousel over "deathmatch menu", "capturetheflag menu", "domination menu", "mashup
///                        menu"), each panel with the rows its match reads (each a centre button and "<row>
///                        left"/"<row> right", or a slider: optionslider): deathmatch "rounds", "count mode",
///                        "lives", "kills", "slow motion", "zoom"; capture the flag "rounds"; domination
///                        "time", "points"; mashup "rounds", "lives", "points", "slow motion", "zoom"; then
///                        in each "shields", "health", "dash kill", "shield reflect", "boomerang", "bounces"
///                        (keys named by the mode)); slots "slot2".."slot4" (Human/AI/none), per player N the
///                        panel "pN panel" with "deviceN", "characterN", "weaponN" ("weapon leftN"/"weapon
///                        rightN"), "weapon textN"; the shared "character menu"; "teams".
/// </summary>
public static partial class Scenes
{
    static void MainMenu()
    {
        var master = Master();
        var gc = master != null ? master.GetComponent<gamechooser>() : null;
        Add<EventSystem>("EventSystem");

        // The options, kept across scenes; the panel pauses the match while it is open.
        var quality = Obj("QualitySettingsMenu");
        quality.AddComponent<DontDestroyOnLoad>();
        var options = Obj("options", quality);
        var settings = quality.AddComponent<settingsMenu>();
        settings.fxslider = MenuSlider("fx volume", options, 0, 10);
        settings.musicslider = MenuSlider("music volume", options, 0, 10);
        settings.shadows = Add<Toggle>("shadows", options);
        OptionSlider("dynamic rigidbodies", options, "DynamicRigidbodies");
        var rebuild = Add<rebuildLight>("rebuild light", quality).gameObject;
        rebuild.SetActive(false);
        var back = MenuButton("back", options);
        var shut = back.gameObject.AddComponent<shutMenu>();
        shut.a = options;
        shut.t = 0.3f;
        back.onClick.AddListener(() => { shut.go(); rebuild.SetActive(true); });
        var quit = MenuButton("quit match", options).gameObject;
        quit.SetActive(false);
        Add<iflevelloadedactivate>("in match", options).toactivate = quit;
        options.SetActive(false);
        if (gc != null) gc.qualitysettingsmenu = options;

        // The music: changeMusic on mastergame (musicselector finds it there), the tracks under "musics".
        var musics = gc != null && gc.musics != null ? gc.musics : Obj("musics", master);
        if (gc != null) gc.musics = musics;
        musics.SetActive(false);
        if (master != null)
        {
            var music = master.GetComponent<changeMusic>() ?? master.AddComponent<changeMusic>();
            music.externmusic = new[] { Track("menu music", musics, true), Track("versus music", musics), Track("training music", musics) };
            Func<string, GameObject[]> set = n => new[] { Track(n + " 1", musics), Track(n + " 2", musics) };
            music.VersusRdm = set("random");
            music.VersusMenuM1 = set("m1");
            music.VersusMenuM2 = set("m2");
            music.VersusMenuM3 = set("m3");
            music.VersusMenuM4 = set("m4");
            music.VersusMenuM5 = set("m5");
            music.VersusMenuM6 = set("m6");
        }

        // Quality effects.
        var cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CC_LookupFilter>();
        cam.AddComponent<Trackpostprocess>();
        var particles = Obj("menu particles");
        var ps = particles.AddComponent<ParticleSystem>();
        ps.emissionRate = 5;
        particles.AddComponent<qualitytracking>().psmanage = true;
        var light = Obj("2DLight");
        light.AddComponent<DynamicLight>();
        light.AddComponent<lightManager>();

        var loading = Obj("loadingparent");
        loading.AddComponent<DontDestroyOnLoad>();
        loading.AddComponent<OnLevelWasLoadedDestroy>();
        var loadingImage = Add<Image>("loading", loading).gameObject;
        loadingImage.SetActive(false);
        loading.AddComponent<neededtofind>().GO = loadingImage;
        Add<b>("debug");

        // The main menu, behind the splash.
        var mainmenu = Obj("mainmenu");
        var select = mainmenu.AddComponent<Select>();
        select.enabled = false;
        var menuAnim = mainmenu.AddComponent<Animator>();
        mainmenu.AddComponent<launchanimonenabled>();
        mainmenu.AddComponent<shutdownAnimator>();
        var click = MenuSound("select sound", mainmenu);
        mainmenu.AddComponent<playsounds>().Sfx = new[] { click.gameObject };
        mainmenu.AddComponent<playParticleSystem>().fx = new[] { particles };
        var campaign = MenuEntry("Campaign", mainmenu, click, null);
        var versus = MenuEntry("Versus", mainmenu, click, menuAnim);
        var training = MenuEntry("Training", mainmenu, click, null);
        var controls = MenuEntry("Controls", mainmenu, click, null);
        var optionsButton = MenuEntry("Options", mainmenu, click, null);
        Chain(false, campaign, versus, training, controls, optionsButton);
        select.ObjectSelect = versus.gameObject;

        var intro = Obj("versus intro");
        var introAnim = intro.AddComponent<Animator>();
        var introCancel = intro.AddComponent<OnCancelDo>();
        introCancel.shutdownanimation = introAnim;
        introCancel.cancelAfficheGameobject = new[] { mainmenu };
        introCancel.cancelHideGameobject = new[] { intro };
        introCancel.proceedAfficheGameobject = introCancel.proceedHideGameobject = new GameObject[0];
        var proceed = intro.AddComponent<onProceedDo>();
        proceed.leveltoload = 2;
        proceed.imageload = loadingImage;
        intro.AddComponent<deactivate>().Gos = new[] { mainmenu };
        intro.SetActive(false);
        versus.onClick.AddListener(() => { intro.SetActive(true); mainmenu.SetActive(false); });

        // The campaign: scene 2 in campaign mode shows the mission select instead of the versus set-up.
        var campaignLoad = Obj("campaign load", mainmenu);
        campaignLoad.SetActive(false);
        campaignLoad.AddComponent<SetgameType>().type = "campaign";
        campaignLoad.AddComponent<lodlevel>().loadlevel = "versusmenu";
        campaign.onClick.AddListener(() => campaignLoad.SetActive(true));

        var trainingLoad = Obj("training load", mainmenu);
        trainingLoad.SetActive(false);
        trainingLoad.AddComponent<lodlevel>().loadlevel = "online";
        training.onClick.AddListener(() => trainingLoad.SetActive(true));
        var open = controls.gameObject.AddComponent<opencontrol>();
        open.enabled = false;
        controls.onClick.AddListener(() => open.enabled = true);
        optionsButton.onClick.AddListener(() => options.SetActive(true));

        var hide = Add<hidecursorMainMenu>("hidecursor");
        hide.enabled = false;
        var splash = Add<splashscreen>("splash");
        splash.mainmenu = mainmenu;
        splash.musics = musics;
        splash.hidecursor = hide.gameObject;
        splash.fx1 = splash.fx2 = splash.fx3 = splash.fx4 = splash.fx5 = MenuSound("splash sound", splash.gameObject);

        // The control mapper, kept across scenes: one binding button per keyboard player and action.
        var mapper = Add<closecontrolmapper>("control map");
        var menu = Obj("remapping menu", mapper.gameObject);
        menu.AddComponent<RectTransform>();
        var keyboardMenu = Obj("keyboard menu", menu);
        MenuButton("keyboard", menu).onClick.AddListener(() => keyboardMenu.SetActive(true));
        foreach (int player in new[] { 4, 5 })
        {
            Binding(player, 2, "Jump", keyboardMenu);
            Binding(player, 3, "Attack", keyboardMenu);
        }
        var restored = Obj("restored", keyboardMenu);
        restored.AddComponent<deactivateAfterTime>();
        restored.SetActive(false);
        MenuButton("restore", keyboardMenu).onClick.AddListener(() => restored.SetActive(true));
        mapper.menu = menu;
        mapper.keyboardMenu = keyboardMenu;
        mapper.RestoreGo = restored;
    }

    static void VersusMenu()
    {
        Add<EventSystem>("EventSystem");
        var cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        MissionSelect();
        var root = Obj("VersusMenu");
        root.AddComponent<disableifcampaign>();
        root.AddComponent<SetgameType>().type = "deathmatch";
        var click = MenuSound("select sound", root);

        // The map selector first: the proceed press that opens it must not reach its buttons in that frame.
        var maps = Obj("map selector", root);
        var mapSelect = maps.AddComponent<Select>();
        var mapCancel = maps.AddComponent<OnCancelDo>();
        mapCancel.shutdownanimation = maps.AddComponent<Animator>();
        string[] worlds = { "m1", "m2", "m3", "m4", "m5", "m6", "random" };
        var mapButtons = new Selectable[worlds.Length];
        for (int i = 0; i < worlds.Length; i++)
        {
            var button = MenuButton(i < 6 ? worlds[i] : "rdm", maps, new Vector3(i * 20, 0, 0));
            var selector = button.gameObject.AddComponent<mapSelectorMaster>();
            selector.cam = cam;
            selector.speed = 5;
            selector.anim = button.gameObject.AddComponent<Animator>();
            selector.world = worlds[i];
            selector.ps = Add<ParticleSystem>("ps", button.gameObject).gameObject;
            selector.ps.SetActive(false);
            var music = button.gameObject.AddComponent<musicselector>();
            music.lv = (i + 1) % 7;
            music.s = mapSelect;
            mapButtons[i] = button;
        }
        Chain(true, mapButtons);
        mapSelect.ObjectSelect = mapButtons[0].gameObject;

        // The set-up.
        var setup = Obj("AI menu", root);
        var setupSelect = setup.AddComponent<Select>();
        var setupAnim = setup.AddComponent<Animator>();
        var setupCancel = setup.AddComponent<OnCancelDo>();
        setupCancel.shutdownanimation = setupAnim;
        setupCancel.proceedAfficheGameobject = new[] { maps };
        setupCancel.proceedHideGameobject = new[] { setup };
        setupCancel.cancelAfficheGameobject = setupCancel.cancelHideGameobject = new GameObject[0];
        mapCancel.cancelAfficheGameobject = new[] { setup };
        mapCancel.cancelHideGameobject = new[] { maps };
        mapCancel.proceedAfficheGameobject = mapCancel.proceedHideGameobject = new GameObject[0];
        maps.SetActive(false);
        var randomMap = Obj("random map", maps);
        randomMap.AddComponent<randomload>();
        var randomMusic = randomMap.AddComponent<musicselector>();
        randomMusic.rdm = true;
        randomMusic.s = mapSelect;
        var help = Obj("controls help", setup);
        help.AddComponent<onloadControlShow>();
        Obj("keys", help).SetActive(false);
        var teams = Obj("teams", setup);
        teams.SetActive(false);
        teams.AddComponent<team>().AiMenu = setup;
        var teamButton = MenuButton("team mode", setup);
        teamButton.onClick.AddListener(() => teams.SetActive(!teams.activeSelf));

        // The mode carousel and the options of each mode.
        string[] modes = { "deathmatch", "capturetheflag", "domination", "mashup" };
        var mode = MenuButton("mode", setup);
        var modeText = Label(mode, "Deathmatch");
        var l = Add<llimit>("llimit", setup).gameObject;
        var menus = new GameObject[modes.Length];
        var centers = new Button[modes.Length];
        for (int i = 0; i < modes.Length; i++)
        {
            menus[i] = Obj(modes[i] + " menu", setup);
            menus[i].AddComponent<setgamemode>().gamemode = modes[i];
            menus[i].AddComponent<Animator>();
            menus[i].SetActive(i == 0);
        }
        foreach (var arrow in Row("mode", mode, modeText, setup))
        {
            arrow.gamemodechose = true;
            arrow.l = l;
            arrow.menus = menus;
            arrow.centers = centers;
        }
        var dm = menus[0];
        var rounds = Option("rounds", dm, sp => sp.rounds = true);
        var lives = OptionSlider("lives", dm, "numberoflivesperrounddeathmatch");
        var kills = OptionSlider("kills", dm, "numberofkillperrounddeathmatch");
        var countMode = Option("count mode", dm, sp => { sp.deathmatchcountmode = true; sp.objectscount = new[] { lives.gameObject, kills.gameObject }; });
        var slow = Option("slow motion", dm, sp => sp.slowmotion = true);
        var zoom = Option("zoom", dm, sp => { sp.slowmotion = true; sp.slowm = "zoomdeathmatch"; });
        centers[0] = ModeRows(dm, "deathmatch", rounds, countMode, lives, kills, slow, zoom);
        var ctf = menus[1];
        centers[1] = ModeRows(ctf, "capturetheflag", Option("rounds", ctf, sp => { sp.rounds = true; sp.stringnumberalone = "numberofroundscapturetheflag"; }));
        var time = Option("time", menus[2], sp => sp.dominationTime = true);
        var points = Option("points", menus[2], sp => sp.dominationPoints = true);
        centers[2] = ModeRows(menus[2], "domination", time, points);
        var mashup = menus[3];
        centers[3] = ModeRows(mashup, "mashup",
            Option("rounds", mashup, sp => { sp.rounds = true; sp.stringnumberalone = "numberofroundsmashup"; }),
            OptionSlider("lives", mashup, "numberoflivesperroundmashup"),
            Option("points", mashup, sp => { sp.dominationPoints = true; sp.dompoints = "numberofpointspergamemashup"; }),
            Option("slow motion", mashup, sp => { sp.slowmotion = true; sp.slowm = "slowmotionmashup"; }),
            Option("zoom", mashup, sp => { sp.slowmotion = true; sp.slowm = "zoommashup"; }));
        var nav = mode.navigation;
        nav.selectOnDown = centers[0];
        mode.navigation = nav;
        setupSelect.ObjectSelect = mode.gameObject;

        // Human, AI or none for players 2 to 4.
        var slotText = new Text[5];
        for (int n = 2; n <= 4; n++)
        {
            var slot = MenuButton("slot" + n, setup);
            slotText[n] = Label(slot, "");
            var definer = slot.gameObject.AddComponent<textdefiner>();
            definer.txt = slotText[n];
            definer.stringHU = "player" + n + "Human";
            definer.stringAI = "player" + n + "AI";
            definer.check = n >= 3;
            foreach (var arrow in Row("slot" + n, slot, slotText[n], setup))
            {
                arrow.Aimenu = true;
                arrow.stringHU = definer.stringHU;
                arrow.stringAI = definer.stringAI;
                arrow.check = n >= 3;
                arrow.last = n == 4;
                arrow.animatormenuAI = setupAnim;
            }
        }
        var images = setup.AddComponent<AImenuback>();
        images.player1image = Obj("p1 image", setup);
        images.player2image = Obj("p2 image", setup);
        images.player1imagefull = Obj("p1 image full", setup);
        images.player2imagefull = Obj("p2 image full", setup);
        images.player3image = Obj("p3 image", setup);
        images.player4image = Obj("p4 image", setup);

        // The shared character menu (character 3 is locked until unlockcharacter3 is 1).
        var characterMenu = Obj("character menu", setup);
        characterMenu.AddComponent<Animator>();
        var characters = characterMenu.AddComponent<characterchooser>();
        characters.menu = true;
        characters.selectedplayerimage = Obj("marker", characterMenu);
        characters.selectedplayerimage.AddComponent<RectTransform>();
        characters.players = new GameObject[4];
        for (int c = 0; c < 4; c++)
        {
            var pick = MenuButton("character " + c, characterMenu, new Vector3(c * 100, 0, 0));
            pick.gameObject.AddComponent<RectTransform>();
            pick.onClick.AddListener(() => { characters.SetChange(); characters.closeMenu(); });
            characters.players[c] = pick.gameObject;
        }
        var locked = characters.players[3].AddComponent<unlockperso>();
        locked.num = 3;
        locked.noir = Obj("locked", characterMenu);
        Chain(true, Array.ConvertAll(characters.players, p => (Selectable)p.GetComponent<Button>()));
        characterMenu.AddComponent<Select>().ObjectSelect = characters.players[0];
        characterMenu.SetActive(false);

        // Each player's device, character and starting weapon.
        var schemes = new[] { new Sprite { name = "keyboard 1" }, new Sprite { name = "keyboard 2" }, new Sprite { name = "keyboard 3" }, new Sprite { name = "keyboard 4" } };
        for (int n = 1; n <= 4; n++)
        {
            var panel = Obj("p" + n + " panel", setup);
            var device = MenuButton("device" + n, panel);
            var slect = device.gameObject.AddComponent<onslect>();
            slect.joynum = n;
            slect.pref = "player" + n + "controller";
            slect.centerselected = device.gameObject;
            slect.gamepad = Obj("gamepad", device.gameObject);
            slect.keyboard = Obj("keyboard", device.gameObject);
            device.onClick.AddListener(slect.ManualChange);
            Add<Image>("scheme", device.gameObject).gameObject.AddComponent<enabledcontrollscheme>().imag = schemes;

            var choices = Obj("p" + n + " choices", panel);
            var character = MenuButton("character" + n, choices);
            var chooser = character.gameObject.AddComponent<characterchooser>();
            chooser.button = true;
            chooser.pref = "player" + n + "Spritechooser";
            chooser.centerselected = character.gameObject;
            chooser.menuG = characterMenu;
            chooser.players = new GameObject[4];
            for (int c = 0; c < 4; c++) chooser.players[c] = Obj("portrait " + c, character.gameObject);
            character.onClick.AddListener(chooser.openMenu);

            var weapon = MenuButton("weapon" + n, choices);
            weapon.gameObject.AddComponent<grisee>();
            var weapons = weapon.gameObject.AddComponent<weaponchooser>();
            weapons.center = weapon;
            weapons.left = MenuButton("weapon left" + n, choices);
            weapons.right = MenuButton("weapon right" + n, choices);
            weapons.cc = chooser;
            weapons.ao = click;
            weapons.weapons = new GameObject[4];
            for (int w = 0; w < 4; w++) weapons.weapons[w] = Obj("weapon " + w, weapon.gameObject);
            Chain(true, weapons.left, weapon, weapons.right);
            Add<Text>("weapon text" + n, choices).gameObject.AddComponent<weaponstextstarting>().pref = chooser.pref + "weapon";
            Chain(false, device, character, weapon);

            if (n >= 2)
            {
                var showDevice = panel.AddComponent<onslect>();
                showDevice.checker = true;
                showDevice.pref = slect.pref;
                showDevice.txt = slotText[n];
                showDevice.chose = device.gameObject;
                var showChoices = panel.AddComponent<characterchooser>();
                showChoices.checker = true;
                showChoices.txt = slotText[n];
                showChoices.chose = choices;
                showChoices.pref = chooser.pref;
            }
        }
    }

    // ---- helpers of the menu builders ----

    static Button MenuButton(string name, GameObject parent, Vector3 position = default) => Add<Button>(name, parent, position);

    static Text Label(Component owner, string text)
    {
        var t = Add<Text>("label", owner.gameObject);
        t.text = text;
        return t;
    }

    static Slider MenuSlider(string name, GameObject parent, float min, float max)
    {
        var s = Add<Slider>(name, parent);
        s.minValue = min;
        s.maxValue = max;
        s.wholeNumbers = true;
        return s;
    }

    /// <summary>A sound effect whose volume follows the fx volume of the options.</summary>
    static AudioSource MenuSound(string name, GameObject parent)
    {
        var s = Add<AudioSource>(name, parent);
        s.playOnAwake = false;
        var v = s.gameObject.AddComponent<audiofxvolume>();
        v.fx = true;
        v.initialsound = 1;
        return s;
    }

    /// <summary>A music track; only the menu's starts by itself (playOnAwake), changeMusic plays the others.</summary>
    static GameObject Track(string name, GameObject parent, bool playOnAwake = false)
    {
        var s = Add<AudioSource>(name, parent);
        s.clip = new AudioClip { name = name, length = 90 };
        s.loop = true;
        s.playOnAwake = playOnAwake;
        return s.gameObject;
    }

    /// <summary>A main menu button: fades in when selected (the first one also plays the menu intro), plays a sound, takes the selection on hover.</summary>
    static Button MenuEntry(string name, GameObject parent, AudioSource sfx, Animator menuIntro)
    {
        var b = MenuButton(name, parent);
        var fade = b.gameObject.AddComponent<onselectanimation>();
        fade.anim = b.gameObject.AddComponent<Animator>();
        fade.firstbuttonmenu = menuIntro != null;
        fade.animenuTOR = menuIntro;
        if (menuIntro != null) b.gameObject.AddComponent<UiPlaySound>().sfx = sfx;
        else b.gameObject.AddComponent<onselectplaysound>().sfx = sfx;
        b.gameObject.AddComponent<OnMouseOverSetSelected>();
        return b;
    }

    /// <summary>Links the selectables in order: up/down, or left/right when <paramref name="horizontal"/>.</summary>
    static void Chain(bool horizontal, params Selectable[] items)
    {
        for (int i = 0; i < items.Length; i++)
        {
            var n = items[i].navigation;
            n.mode = NavigationMode.Explicit;
            var next = i < items.Length - 1 ? items[i + 1] : null;
            if (horizontal) { n.selectOnLeft = i > 0 ? items[i - 1] : null; n.selectOnRight = next; }
            else { n.selectOnUp = i > 0 ? items[i - 1] : null; n.selectOnDown = next; }
            items[i].navigation = n;
        }
    }

    /// <summary>The left and right arrows of a set-up row: selecting one acts once and gives the selection back to the centre.</summary>
    static selectplayers[] Row(string name, Button center, Text text, GameObject parent)
    {
        var arrows = new selectplayers[2];
        for (int i = 0; i < 2; i++)
        {
            var arrow = MenuButton(name + (i == 0 ? " left" : " right"), parent);
            arrows[i] = arrow.gameObject.AddComponent<selectplayers>();
            arrows[i].left = i == 0;
            arrows[i].center = center.gameObject;
            arrows[i].textce = text;
            arrows[i].Aimenu = false;
        }
        var n = center.navigation;
        n.selectOnLeft = arrows[0].GetComponent<Button>();
        n.selectOnRight = arrows[1].GetComponent<Button>();
        center.navigation = n;
        return arrows;
    }

    static Button Option(string name, GameObject parent, Action<selectplayers> set)
    {
        var center = MenuButton(name, parent);
        foreach (var arrow in Row(name, center, Label(center, ""), parent)) set(arrow);
        return center;
    }

    /// <summary>
    /// Ends a mode's panel with the rows every mode's match reads under the mode's own name (shields,
    /// the fighters' health, dash kill, shield reflect, boomerang and bouncing swords), chains the
    /// panel's rows from the first and returns the first (the centre the carousel points down to).
    /// </summary>
    static Button ModeRows(GameObject panel, string mode, params Selectable[] first)
    {
        Func<string, string, Button> toggle = (name, pref) => Option(name, panel, sp => { sp.shield = true; sp.slowm = pref; });
        Chain(false, first.Concat(new Selectable[]
        {
            toggle("shields", "startwithshields" + mode), OptionSlider("health", panel, "health" + mode),
            toggle("dash kill", mode + "dashkill"), toggle("shield reflect", "shieldreflect" + mode),
            toggle("boomerang", "boomerangsword" + mode), toggle("bounces", "bounces" + mode)
        }).ToArray());
        return (Button)first[0];
    }

    /// <summary>A slider row saved under <paramref name="pref"/> (optionslider).</summary>
    static Slider OptionSlider(string name, GameObject parent, string pref)
    {
        var slider = MenuSlider(name, parent, 1, 50);
        var option = slider.gameObject.AddComponent<optionslider>();
        option.slide = slider;
        option.txt = Label(slider, "");
        option.pref = pref;
        slider.onValueChanged.AddListener(v => option.setprefs());
        return slider;
    }

    static void Binding(int player, int action, string actionName, GameObject parent)
    {
        var b = MenuButton("p" + player + " " + actionName, parent);
        var binding = b.gameObject.AddComponent<changeabinding>();
        binding.Id = player;
        binding.actionId = action;
        binding.ct = ControllerType.Keyboard;
        binding.button = Label(b, "");
        binding.poll = Obj("poll", b.gameObject);
        binding.poll.SetActive(false);
        var poll = binding.poll;
        b.onClick.AddListener(() => poll.SetActive(true));
    }
}
