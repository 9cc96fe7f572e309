// The host's part that Unity's scene files would play: builds the game's two scenes, Title and
// GameScene, in code. Each builder creates the objects and components, sets the reference fields
// and routes the clicks, value changes and pointer events to the scripts' methods.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Btn copies hoverSource and hoverSound into each button's buttonHover when the button is made, so
/// each builder sets these two before the buttons that should use them; a button made earlier keeps
/// whatever values were current at that moment.
/// </summary>
public static class Scenes
{
    static AudioSource hoverSource;
    static AudioClip hoverSound;

    /// <summary>
    /// Program calls this before its first SceneManager.LoadScene, so the name Title already maps
    /// to BuildTitle when it is loaded.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Title", BuildTitle);
        SceneManager.Register("GameScene", BuildGameScene);
    }

    /// <summary>
    /// Builds two roots, the UI under Title and one child object per script under Scripts, then
    /// wires the buttons to the scripts' methods and ends with Fill for the fields that are still
    /// unset.
    /// </summary>
    static void BuildTitle()
    {
        Transform ui = new GameObject("Title").transform;
        // The CanvasGroup sits on the UI root itself, so loadGameTransition, which receives it as
        // frontPage, acts on the whole title screen at once.
        CanvasGroup frontPage = ui.gameObject.AddComponent<CanvasGroup>();
        Transform scripts = new GameObject("Scripts").transform;

        // Script names each object after its type, so the TitlePage component sits on an object
        // named TitlePage under Scripts.
        TitlePage page = Script<TitlePage>(scripts);
        loadGameTransition transition = Script<loadGameTransition>(scripts);
        soundSettingsTitle sound = Script<soundSettingsTitle>(scripts);
        quitGame quit = Script<quitGame>(scripts);
        link link = Script<link>(scripts);
        Script<fullscreenTitlePage>(scripts);
        Script<fontFix>(scripts).fonts = new Font[] { Resources.Load<Font>("Fonts/TitleFont") };

        // The sources come before every Btn call, so hoverSource is already set when NewGame, the
        // first button, is made; click and hover get no clip here, while the music and ambience
        // sources load clips of their own names.
        sound.click = Source("click", sound.transform);
        sound.hover = hoverSource = Source("hover", sound.transform);
        sound.musicTitle = Source("musicTitle", sound.transform, "musicTitle");
        sound.ambiTitle = Source("ambiTitle", sound.transform, "ambiTitle");
        hoverSound = Resources.Load<AudioClip>("hoverSound");

        page.newGamePanel = Make("newGamePanel", ui);
        // The NewGame button calls page.newGame on click and is also handed to loadGameTransition
        // as m_Button.
        transition.m_Button = Btn("NewGame", page.newGamePanel.transform, page.newGame);
        page.loadGamePanel = Make("loadGamePanel", ui);
        Btn("LoadGame", page.loadGamePanel.transform, page.loadGame);
        Btn("Credits", ui, page.creditsBtn);
        Btn("About", ui, page.aboutBtn);
        Btn("Sound", ui, page.soundOpen);
        // Both link buttons call the same OpenLinkJSPlugin method; the twitter or fbLink component
        // added to each button object is what tells them apart.
        Btn("Twitter", ui, link.OpenLinkJSPlugin).gameObject.AddComponent<twitter>();
        Btn("Facebook", ui, link.OpenLinkJSPlugin).gameObject.AddComponent<fbLink>();
        link.Field = Make("LinkInputField", ui).AddComponent<InputField>();
        Btn("Quit", ui, quit.quit);

        // The about and credits panels start inactive, and the Back button in each calls the same
        // backBtn method.
        page.about = Make("about", ui, false);
        Btn("Back", page.about.transform, page.backBtn);
        page.credits = Make("credits", ui, false);
        Btn("Back", page.credits.transform, page.backBtn);
        page.muteWindow = Make("muteWindow", ui, false);
        sound.muteAllBtn = Btn("MuteAll", page.muteWindow.transform, sound.muteAll).gameObject;
        // Each bar passes its value-change handler and its pointer-down handler to Bar, so the
        // scripts hear both a drag and a press.
        sound.soundBarMusic = Bar("soundBarMusic", page.muteWindow.transform, sound.musicScroll, sound.musicBarClick);
        sound.soundBarAmbi = Bar("soundBarAmbi", page.muteWindow.transform, sound.ambiScroll, sound.ambiBarClick);
        sound.soundBarSFX = Bar("soundBarSFX", page.muteWindow.transform, sound.sfxScroll, sound.sfxBarClick);
        Btn("Close", page.muteWindow.transform, page.soundClose);
        // Blocker is the last child of the UI root, so while a script activates it, its raycast
        // Image is drawn over every earlier sibling and ConsolePlayer reports all of them as
        // covered.
        page.anticlick = Blocker("anticlick", ui);

        // page.click is the same AudioSource object as sound.click, not a second source.
        page.click = sound.click;
        transition.frontPage = frontPage;
        transition.music = sound.musicTitle;
        transition.ambi = sound.ambiTitle;
        // Fill runs after all the explicit wiring, so it only creates objects for fields still
        // null and puts them under each script's own object.
        Fill(page, page.transform);
        Fill(transition, transition.transform);
    }

    /// <summary>
    /// Builds the scripts, their sound sources, the lower and top layers, the item close-ups, the
    /// three puzzle panels, the jukebox, the end screens, the pause menu, the credits and the
    /// testing buttons, in that order; since later siblings draw over earlier ones, this order
    /// decides what can cover what.
    /// </summary>
    static void BuildGameScene()
    {
        Transform ui = new GameObject("GameScene").transform;
        Transform scripts = new GameObject("Scripts").transform;

        loadText text = Script<loadText>(scripts);
        conditions conditions = Script<conditions>(scripts);
        loadLocation location = Script<loadLocation>(scripts);
        soundMusic music = Script<soundMusic>(scripts);
        soundAmbi ambi = Script<soundAmbi>(scripts);
        soundFX fx = Script<soundFX>(scripts);
        soundSettings sound = Script<soundSettings>(scripts);
        jukebox jukebox = Script<jukebox>(scripts);
        items items = Script<items>(scripts);
        iconsUpdate icons = Script<iconsUpdate>(scripts);
        quizSheetScript quiz = Script<quizSheetScript>(scripts);
        safeLock safe = Script<safeLock>(scripts);
        lockCombo combo = Script<lockCombo>(scripts);
        lockClock clock = Script<lockClock>(scripts);
        settingsBtn settings = Script<settingsBtn>(scripts);
        exitToMenu exit = Script<exitToMenu>(scripts);
        fullscreen fullscreen = Script<fullscreen>(scripts);
        AchievementsNewground medals = Script<AchievementsNewground>(scripts);
        scrollIndicator hint = Script<scrollIndicator>(scripts);
        Script<fontFix>(scripts).fonts = new Font[] { Resources.Load<Font>("Fonts/StoryFont") };

        // The sound sources sit on the scripts' objects, which stay active. Those that the scene
        // gives a clip of their own start disabled and play when a script enables them.
        Fill(music, music.transform);
        Fill(ambi, ambi.transform);
        Fill(fx, fx.transform);
        // jukeboxAudio gets no clip, while the click effect loads jukeboxClick and is raised to
        // volume 1, unlike the volume of 0 that Source gives.
        jukebox.jukeboxAudio = Source("jukeboxAudio", jukebox.transform);
        jukebox.jukeboxBtnClickFX = Source("jukeboxBtnClickFX", jukebox.transform, "jukeboxClick");
        jukebox.jukeboxBtnClickFX.volume = 1f;
        // The fx sources were created by Fill(fx) above, under objects named after their fields,
        // so a source whose clip is still null loads a clip of its own name; droneBuzz, for
        // example, loads droneBuzz. The jukebox click keeps the clip it already has.
        foreach (AudioSource own in new[] { fx.comboSuccess, fx.droneBuzz, fx.staticNoise, fx.staticLoop, jukebox.jukeboxBtnClickFX })
        {
            if (own.clip == null) own.clip = Resources.Load<AudioClip>(own.name);
            own.enabled = false;
        }
        Fill(medals, medals.transform);
        // fx.hover exists by now, from Fill(fx) if it was unset, and it becomes the hover source
        // for every button built from here on.
        hoverSource = fx.hover;
        hoverSound = Resources.Load<AudioClip>("hoverSound");

        // Lower layer: the background, intro panels, overlays and dolls.
        Transform lower = (location.SceneLowerGameobject = Make("SceneLower", ui)).transform;
        location.bg = Img("bg", lower);
        location.introImages = Make("introImages", lower);
        // For Ozzy, this makes a panel CanvasOzzyIntro holding the image CanvasBGOzzyIntro; Set
        // stores each into the loadLocation field of the same name, so those public fields must
        // exist or GetField returns null and the build throws.
        foreach (string intro in new[] { "Ozzy", "Elf", "Karen", "Fay", "Direwolves" })
        {
            GameObject panel = Make("Canvas" + intro + "Intro", location.introImages.transform);
            // The panels stay active but start fully transparent.
            panel.AddComponent<CanvasGroup>().alpha = 0f;
            Set(location, panel.name, panel.GetComponent<CanvasGroup>());
            Set(location, "CanvasBG" + intro + "Intro", Img("CanvasBG" + intro + "Intro", panel.transform));
        }
        location.fg = Img("fg", lower);
        location.fg2 = Img("fg2", lower);
        // The three dolls steps are children of one dolls object, and each holds its own three
        // doll images.
        location.dollsGameObject = Make("dolls", lower);
        location.dollsShake1Gameobject = Dolls("dollsShake1", location.dollsGameObject.transform);
        location.dollsShake2Gameobject = Dolls("dollsShake2", location.dollsGameObject.transform);
        location.dollsZoomGameobject = Dolls("dollsZoom", location.dollsGameObject.transform);

        // Top layer: the location title, the page's text and choices, and the inventory.
        Transform top = (location.SceneTopGameobject = Make("SceneTop", ui)).transform;
        location.locationName = Text("locationName", top);
        text.storyText = Text("storyText", top);
        // The label is the button's first child, because loadText reads a choice's text with
        // GetChild(0) and ConsolePlayer shows a button's label from that same child.
        for (int i = 1; i <= 6; i++)
        {
            Button choice = Btn("choice" + i, top);
            Text("label", choice.transform);
            Set(text, "choiceBtn" + i, choice.gameObject);
        }
        // One inactive hover box and its text serve every inventory item and every answer sheet.
        GameObject hoverBox = Make("hoverBox", top, false);
        TextMeshProUGUI hoverBoxText = Text("hoverBoxText", hoverBox.transform);
        Transform inventory = Make("inventory", top).transform;
        // Columns: the button's object name, the items field that holds the button, the items
        // method that a click calls, and the iconsUpdate field for the item's flash picture; null
        // means the item has no flash, as for QuizSheet.
        string[,] inventoryItems =
        {
            { "Roubles", "FiftyRoublesBtn", "openFiftyRoubles", "fiftyRoublesFlash" },
            { "Drinks", "DrinksBtn", "openDrinks", "drinksFlash" },
            { "QuizTips", "QuizTipsBtn", "openQuizTips", "quizTipsFlash" },
            { "MedugalPastilles", "MedugalPastillesBtn", "openMedugalPastilles", "medugalPastillesFlash" },
            { "Darts", "DartsBtn", "openDarts", "dartsFlash" },
            { "PermissionNote", "PermissionNoteBtn", "openPermissionNote", "permissionNoteFlash" },
            { "Clothes", "ClothesBtn", "openClothes", "clothesFlash" },
            { "ShopKey", "ShopKeyBtn", "openShopKey", "shopKeyFlash" },
            { "Tiriaea", "TiriaeaBtn", "openTiriaea", "tiriaeaFlash" },
            { "QuizSheet", "quizSheetBtn", "openQuizSheet", null },
            { "MoonPoem", "moonPoemBtn", "openMoonPoem", "moonPoemFlash" },
            { "GateKey", "gateKeyBtn", "openGatekey", "gateKeyFlash" },
            { "SmallKey", "smallKeyBtn", "openSmallkey", "smallKeyFlash" },
            { "MemoryStick", "memoryStickBtn", "openMemoryStick", "memoryStickFlash" },
            { "ArmyKnife", "armyKnifeBtn", "openArmyKnife", "armyKnifeFlash" },
            { "Radio", "radioBtn", "openRadio", "radioFlash" },
            { "DaisyDiary", "daisyDiaryBtn", "openDaisyDiary", "daisyDiaryFlash" },
            { "MedugalVial", "medugalVialBtn", "openMedugalVial", "medugalVialFlash" },
        };
        for (int i = 0; i < inventoryItems.GetLength(0); i++)
        {
            // Call looks up the method by name once, here, so a misspelled name only fails when
            // the button is clicked.
            Button item = Btn(inventoryItems[i, 0], inventory, Call(items, inventoryItems[i, 2]));
            ItemPopUp(item.gameObject, hoverBox, hoverBoxText);
            Set(items, inventoryItems[i, 1], item.gameObject);
            // The flash picture is a hidden child of its item button, and its sprite is loaded
            // under the same name, for example fiftyRoublesFlash.
            if (inventoryItems[i, 3] != null) Set(icons, inventoryItems[i, 3], Picture(inventoryItems[i, 3], item.transform, false));
        }

        // Close-ups of the items, and the quiz sheet with its answer sheets and answers.
        items.DiaryNoteFG = Make("DiaryNoteFG", ui, false);
        items.DiaryNoteIMG = Img("DiaryNoteIMG", items.DiaryNoteFG.transform);
        items.MoonPoemFG = Make("MoonPoemFG", ui, false);
        items.MoonPoemIMG = Img("MoonPoemIMG", items.MoonPoemFG.transform);
        items.QuizTipsFG = Make("QuizTipsFG", ui, false);
        items.QuizTipsIMG = Img("QuizTipsIMG", items.QuizTipsFG.transform);
        items.QuizSheetFG = Make("QuizSheetFG", ui, false);
        Transform sheet = items.QuizSheetFG.transform;
        items.QuizSheetDefaultIMG = Img("QuizSheetDefaultIMG", sheet);
        // quizSheetScript's image fields receive the Image that AnswerSheet adds to each sheet, so
        // the sheet object and its image are the same.
        quiz.financeAns = AnswerSheet("FinanceAns", sheet, hoverBox, hoverBoxText);
        quiz.QuizSheetFinanIMG = quiz.financeAns.GetComponent<Image>();
        quiz.pharmacyAns = AnswerSheet("PharmAns", sheet, hoverBox, hoverBoxText);
        quiz.QuizSheetPharmIMG = quiz.pharmacyAns.GetComponent<Image>();
        quiz.securityAns = AnswerSheet("SecurityAns", sheet, hoverBox, hoverBoxText);
        quiz.QuizSheetSecIMG = quiz.securityAns.GetComponent<Image>();
        // Fill comes before the loop below because that loop reads each Button field, and an unset
        // field would make the cast value null and AddListener fail.
        Fill(quiz, sheet);
        // Each public Button field of quizSheetScript is wired to the method named after it with
        // Press added, so a field named X calls XPress, which must be public and take no
        // arguments.
        foreach (FieldInfo answer in typeof(quizSheetScript).GetFields())
            if (answer.FieldType == typeof(Button)) ((Button)answer.GetValue(quiz)).onClick.AddListener(Call(quiz, answer.Name + "Press"));

        // The safe's keypad: letters by multi-tap on 0-9, * and # clear.
        location.safelockGameobject = Make("safelock", ui);
        location.safelockIMG = Img("safelockIMG", location.safelockGameobject.transform);
        // This makes keys Safe0 to Safe9; Safe3, for example, calls safeLock.pressThree.
        DigitKeys("Safe", location.safelockGameobject.transform, safe);
        // The star and hash keys share a single method.
        Btn("SafeStar", location.safelockGameobject.transform, safe.pressStarHash);
        Btn("SafeHash", location.safelockGameobject.transform, safe.pressStarHash);
        // Indexes 0 to 25 hold A to Z, so index 2 loads Letters/C, and index 26 holds the blank.
        safe.lettersSprite = new Sprite[27];
        for (int i = 0; i < 26; i++) safe.lettersSprite[i] = Resources.Load<Sprite>("Letters/" + (char)('A' + i));
        safe.lettersSprite[26] = Resources.Load<Sprite>("Letters/Blank");
        Fill(safe, location.safelockGameobject.transform);
        // Fill built antiClickButtons after the keys with raycastTarget off; switching it on lets
        // it cover those earlier keys while a script has it active.
        safe.antiClickButtons.GetComponent<Image>().raycastTarget = true;

        // The cabinet's four-digit keypad.
        location.cabinetlockGameobject = Make("cabinetlock", ui);
        location.cabinetlockIMG = Img("cabinetlockIMG", location.cabinetlockGameobject.transform);
        // The cabinet keys are named Cabinet0 to Cabinet9 and call the same press method names as
        // the safe keys, here on lockCombo.
        DigitKeys("Cabinet", location.cabinetlockGameobject.transform, combo);
        Btn("Clear", location.cabinetlockGameobject.transform, combo.clear);
        Btn("Enter", location.cabinetlockGameobject.transform, combo.enter);
        Fill(combo, location.cabinetlockGameobject.transform);
        // This has the same effect as on the safe: the cover catches clicks on the cabinet keys
        // made before it.
        combo.antiClickButtons.GetComponent<Image>().raycastTarget = true;

        // The clock: month and day reels, and the hour hand.
        location.clockGameobject = Make("clock", ui);
        Transform clockPanel = location.clockGameobject.transform;
        location.clockIMG = Img("clockIMG", clockPanel);
        Btn("MonthUp", clockPanel, clock.increaseMonth);
        Btn("MonthDown", clockPanel, clock.decreaseMonth);
        Btn("DayUp", clockPanel, clock.increaseDay);
        Btn("DayDown", clockPanel, clock.decreaseDay);
        Btn("HandLeft", clockPanel, clock.clockHandLeft);
        Btn("HandRight", clockPanel, clock.clockHandRight);
        // The two reels differ only in spacing: 240 for months and 620 for days.
        clock.monthReel = Reel("monthReel", clockPanel, 240);
        clock.dayReel = Reel("dayReel", clockPanel, 620);
        Fill(clock, clockPanel);
        // The three number texts exist only after the Fill above, which is why their starting
        // values of 1, 1 and 3 are set after it.
        clock.monthNumber.text = "1";
        clock.dayNumber.text = "1";
        clock.hourNumber.text = "3";
        clock.anticlick.GetComponent<Image>().raycastTarget = true;

        location.jukeboxGameobject = Make("jukebox", ui);
        location.jukeboxIMG = Img("jukeboxIMG", location.jukeboxGameobject.transform);
        // The jukebox keeps its song buttons in fields as well as wiring them, so it can reach the
        // buttons again later.
        jukebox.reverieBtn = Btn("Reverie", location.jukeboxGameobject.transform, jukebox.playReverie);
        jukebox.freyjaBtn = Btn("Freyja", location.jukeboxGameobject.transform, jukebox.playFreyja);
        jukebox.tamworthBtn = Btn("Tamworth", location.jukeboxGameobject.transform, jukebox.playTamworth);
        jukebox.noneBtn = Btn("None", location.jukeboxGameobject.transform, jukebox.playNone);

        // The big red button hangs straight off the UI root, with its image as a child that does
        // not catch clicks.
        location.bigRedButtonGameobject = Btn("BigRedButton", ui, items.PressBigRedBtn).gameObject;
        location.bigRedBtnIMG = Img("bigRedBtnIMG", location.bigRedButtonGameobject.transform);

        // Death starts inactive and at alpha 0, and conditions and loadLocation share the one
        // CanvasGroup.
        GameObject death = Make("DeathIMG", ui, false);
        conditions.DeathIMG = location.DeathIMG = death.AddComponent<CanvasGroup>();
        location.DeathIMG.alpha = 0f;
        location.ENDGameobject = Make("END", ui, false);
        location.endIMG = Img("endIMG", location.ENDGameobject.transform);

        // The pause menu, its sound settings and the credits.
        Btn("Settings", ui, settings.openMenu);
        // The pause menu and the credits over it are overlays: their backgrounds catch the clicks
        // meant for what was built before them.
        settings.main = Make("PauseMenu", ui, false);
        // This Image is added directly rather than through Img, which switches raycastTarget off,
        // so it keeps the component's default setting.
        settings.main.AddComponent<Image>();
        settings.menu = Make("Menu", settings.main.transform);
        Btn("Resume", settings.menu.transform, settings.closeMenu);
        Btn("SoundSettings", settings.menu.transform, settings.openSound);
        // Btn adds its actions in the order given, so creditsBtn runs before loadScene on each
        // click.
        Btn("Credits", settings.menu.transform, exit.creditsBtn, hint.loadScene);
        Btn("Fullscreen", settings.menu.transform, fullscreen.goFullscreen);
        Btn("ExitToMenu", settings.menu.transform, exit.exit);
        settings.sound = Make("SoundPanel", settings.main.transform, false);
        // GameScene's soundSettings is wired like the title's mute window, with the same field and
        // method names, under the pause menu's sound panel.
        sound.muteAllBtn = Btn("MuteAll", settings.sound.transform, sound.muteAll).gameObject;
        sound.soundBarMusic = Bar("soundBarMusic", settings.sound.transform, sound.musicScroll, sound.musicBarClick);
        sound.soundBarAmbi = Bar("soundBarAmbi", settings.sound.transform, sound.ambiScroll, sound.ambiBarClick);
        sound.soundBarSFX = Bar("soundBarSFX", settings.sound.transform, sound.sfxScroll, sound.sfxBarClick);
        Btn("Back", settings.sound.transform, settings.closeSound);

        // The credits list ignores drags and is moved by its Scrollbar; the hint shows until the
        // list's content is scrolled up.
        exit.credits = Make("CreditsPanel", ui, false);
        exit.credits.AddComponent<Image>();
        // The list is 500 high and its content 1000, so only half of the credits fits at a time.
        scrollStopDrag list = Make("CreditsList", exit.credits.transform).AddComponent<scrollStopDrag>();
        ((RectTransform)list.transform).anchoredPosition = new Vector2(0, 750);
        ((RectTransform)list.transform).sizeDelta = new Vector2(400, 500);
        // The scroll hint's rabbit and the list's content are one object, so the hint watches the
        // very thing the list moves.
        hint.rabbit = Make("CreditsContent", list.transform);
        list.content = (RectTransform)hint.rabbit.transform;
        list.content.sizeDelta = new Vector2(400, 1000);
        hint.indicator = Picture("indicator", exit.credits.transform, false);
        // The list and the hint share one Scrollbar, and its float value is dropped so that
        // checkIndicator runs on every change.
        hint.scrollbar = list.verticalScrollbar = Make("CreditsScrollbar", exit.credits.transform).AddComponent<Scrollbar>();
        hint.scrollbar.onValueChanged.AddListener(value => hint.checkIndicator());
        // The value is set after the listener is attached, so any change event that this
        // assignment raises already reaches checkIndicator.
        hint.scrollbar.value = 1f;
        Btn("CloseCredits", exit.credits.transform, exit.creditsCloseBtn);

        // Testing buttons.
        Transform testing = Make("Testing", ui).transform;
        // Each public method of conditions whose name begins with CHEAT gets a testing button of
        // that name; Call invokes it with no arguments, so these methods must take none.
        foreach (MethodInfo cheat in typeof(conditions).GetMethods())
            if (cheat.Name.StartsWith("CHEAT")) Btn(cheat.Name, testing, Call(conditions, cheat.Name));
        Btn("cheatClock", testing, location.cheatClock);
        Btn("cheatSafelock", testing, location.cheatSafelock);
        Btn("cheatCabinetlock", testing, location.cheatCabinetlock);
    }

    /// <summary>
    /// The object is parented before its own active flag is set, and inactive here means the object
    /// itself, whatever its parent's state.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The new() constraint is there for AddComponent&lt;T&gt;, and the object takes the type's
    /// name, for example loadText.
    /// </summary>
    static T Script<T>(Transform parent) where T : Component, new()
    {
        return Make(typeof(T).Name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Only public instance fields are found; a missing name throws NullReferenceException, and a
    /// value of the wrong type makes SetValue throw ArgumentException.
    /// </summary>
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field).SetValue(script, value);
    }

    /// <summary>
    /// The raycastTarget is switched off so that plain images never make the objects before them
    /// count as covered.
    /// </summary>
    static Image Img(string name, Transform parent)
    {
        Image image = Make(name, parent).AddComponent<Image>();
        image.raycastTarget = false;
        return image;
    }

    /// <summary>A picture whose art is missing: an Image with a blank sprite named after it.</summary>
    static GameObject Picture(string name, Transform parent, bool active)
    {
        // The sprite is loaded under the picture's own name, so the flash picture radioFlash, for
        // example, loads radioFlash.
        Image image = Img(name, parent);
        image.sprite = Resources.Load<Sprite>(name);
        image.gameObject.SetActive(active);
        return image.gameObject;
    }

    /// <summary>A transparent panel drawn over its earlier siblings that catches their clicks while active.</summary>
    static GameObject Blocker(string name, Transform parent)
    {
        // The Blocker starts inactive and keeps the Image's default raycastTarget, unlike Img.
        GameObject go = Make(name, parent, false);
        go.AddComponent<Image>();
        return go;
    }

    static TextMeshProUGUI Text(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// Each source starts at volume 0 and so stays silent until a script raises the volume; the
    /// clip is loaded only when a name is given.
    /// </summary>
    static AudioSource Source(string name, Transform parent, string clip = null)
    {
        AudioSource source = Make(name, parent).AddComponent<AudioSource>();
        source.volume = 0f;
        if (clip != null) source.clip = Resources.Load<AudioClip>(clip);
        return source;
    }

    /// <summary>A button with the hover sound and the deselecting of the buttons on pointer exit.</summary>
    static Button Btn(string name, Transform parent, params UnityAction[] onClick)
    {
        // Listeners are added in argument order, and a button with no actions is still clickable
        // and only plays the hover behaviour.
        Button button = Make(name, parent).AddComponent<Button>();
        foreach (UnityAction call in onClick) button.onClick.AddListener(call);
        buttonHover hover = button.gameObject.AddComponent<buttonHover>();
        hover.hover = hoverSource;
        hover.hoverSound = hoverSound;
        button.gameObject.AddComponent<buttonHoverExit>();
        button.gameObject.AddComponent<buttonDeselectOnExit>();
        return button;
    }

    /// <summary>A click that calls the script's public method of that name.</summary>
    static UnityAction Call(object script, string method)
    {
        // The lookup happens once, at build time; a missing method makes found null, and that
        // shows only as an exception on click, from Invoke with no arguments.
        MethodInfo found = script.GetType().GetMethod(method);
        return () => found.Invoke(script, null);
    }

    /// <summary>The keys 0 to 9 of a keypad, each calling the script's press method for its digit.</summary>
    static void DigitKeys(string prefix, Transform panel, object script)
    {
        // The index matches the word, so prefix plus 7 calls pressSeven.
        string[] digits = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
        for (int i = 0; i < digits.Length; i++) Btn(prefix + i, panel, Call(script, "press" + digits[i]));
    }

    /// <summary>A sound bar: a value change and a pointer down each call the script.</summary>
    static Scrollbar Bar(string name, Transform parent, UnityAction onChange, UnityAction onPress)
    {
        // The new float value is dropped, so onChange has to read the bar's value itself.
        Scrollbar bar = Make(name, parent).AddComponent<Scrollbar>();
        bar.onValueChanged.AddListener(value => onChange());
        bar.gameObject.AddComponent<PressHandler>().OnPress.AddListener(onPress);
        bar.gameObject.AddComponent<buttonDeselectOnExit>();
        return bar;
    }

    static void ItemPopUp(GameObject item, GameObject hoverBox, TextMeshProUGUI hoverBoxText)
    {
        // All pop-ups are handed the same box and text, so only one pop-up can be shown at a time.
        hoverItemPopUp popUp = item.AddComponent<hoverItemPopUp>();
        popUp.hoverBox = hoverBox;
        popUp.hoverBoxText = hoverBoxText;
    }

    static GameObject AnswerSheet(string name, Transform parent, GameObject hoverBox, TextMeshProUGUI hoverBoxText)
    {
        // Btn adds no Image, so the sheet's Image is added here with raycastTarget off and the
        // sheet starts inactive.
        GameObject sheet = Btn(name, parent).gameObject;
        sheet.AddComponent<Image>().raycastTarget = false;
        ItemPopUp(sheet, hoverBox, hoverBoxText);
        sheet.SetActive(false);
        return sheet;
    }

    /// <summary>A dolls step: the left, right and centre doll images, in that child order.</summary>
    static GameObject Dolls(string name, Transform parent)
    {
        GameObject dolls = Make(name, parent);
        Img("dollL", dolls.transform);
        Img("dollR", dolls.transform);
        Img("dollC", dolls.transform);
        return dolls;
    }

    /// <summary>Three copies of a number strip at 0, +spacing and -spacing, each one spacing tall.</summary>
    static Transform Reel(string name, Transform parent, float spacing)
    {
        // With a spacing of 240, the strips sit at y 0, 240 and -240, and each numbers child is
        // 240 high.
        Transform reel = Make(name, parent).transform;
        foreach (float y in new[] { 0f, spacing, -spacing })
        {
            RectTransform strip = (RectTransform)Make("strip", reel).transform;
            strip.anchoredPosition = new Vector2(0, y);
            ((RectTransform)Make("numbers", strip).transform).sizeDelta = new Vector2(0, spacing);
        }
        return reel;
    }

    /// <summary>
    /// Creates, under the parent, an object named after each public or serialized reference field
    /// of the script that is still unset: a hidden placeholder picture for a GameObject, an object
    /// holding the component for a component, and a blank asset for a sprite or a sound clip.
    /// </summary>
    static void Fill(MonoBehaviour script, Transform parent)
    {
        // NonPublic is included so that private fields marked SerializeField are reached as well.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Fields that are already set are skipped, so the explicit wiring done before Fill is
            // kept and a second Fill on the same script creates nothing new.
            if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || field.GetValue(script) != null) continue;
            Type type = field.FieldType;
            object value;
            // The order of the checks matters: Transform and Image are caught before the general
            // Component case, and other field types such as strings, numbers and arrays fall
            // through to continue.
            if (type == typeof(GameObject)) value = Picture(field.Name, parent, false);
            else if (type == typeof(Transform)) value = Make(field.Name, parent).transform;
            else if (type == typeof(Image)) value = Img(field.Name, parent);
            else if (type == typeof(AudioSource)) value = Source(field.Name, parent);
            else if (type == typeof(Button)) value = Btn(field.Name, parent);
            else if (typeof(Component).IsAssignableFrom(type)) value = Make(field.Name, parent).AddComponent(type);
            else if (type == typeof(Sprite) || type == typeof(AudioClip)) value = Resources.Load(field.Name, type);
            else continue;
            // Fields are set one by one, so a later field can already see the objects created for
            // earlier ones under the same parent.
            field.SetValue(script, value);
        }
    }
}
