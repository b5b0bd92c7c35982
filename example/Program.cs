// The start: does Unity's part for the game's scripts. It builds the scene's objects in code and wires
// them as the scene would, loads the scene, then runs the player's typed commands on the stand-in's
// simulated clock:  tap NAME | drag NAME X Y | wait SECONDS | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds one built game. The constructor makes and wires every object, Command turns a typed line
/// into a tap, a drag or a wait, and Command returns Screen's report after any recognized line.
/// </summary>
public class Program
{
    /// <summary>
    /// The root object that carries every controller. Screen finds them with GetComponent, which
    /// returns the first component of a type, so it relies on there being one GameController,
    /// LivesController, SoundController and GiftHintAnimationController here; both
    /// FreeCoinsController instances also sit on this object.
    /// </summary>
    public readonly GameObject managers;

    /// <summary>
    /// Prints the first screen, then passes each input line to Command and prints what it returns.
    /// </summary>
    static void Main()
    {
        Program start = new Program();
        Console.Write(start.Screen());
        // The loop stops at end of input or at a line that trims to quit. A blank line still
        // reaches Command, which answers it with the usage line because it matches no command.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            Console.Write(start.Command(line));
        }
    }

    /// <summary>
    /// The steps run in a fixed order: the engine is reset, every object is created and its fields
    /// are assigned, and only then is the scene loaded and one frame run. Every reference below is
    /// therefore set before Engine.Load.
    /// </summary>
    public Program()
    {
        Engine.Reset();
        managers = new GameObject("Managers");
        // Drag converts world points through Camera.main, so this camera must exist before any
        // drag.
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        GameController game = managers.AddComponent<GameController>();
        UIController ui = managers.AddComponent<UIController>();
        AnimationController anim = managers.AddComponent<AnimationController>();
        LivesController lives = managers.AddComponent<LivesController>();
        managers.AddComponent<AudioSource>();
        SoundController sound = managers.AddComponent<SoundController>();
        CoinsController coins = managers.AddComponent<CoinsController>();
        GenericPopUpController popUp = managers.AddComponent<GenericPopUpController>();
        AdsUnityController ads = managers.AddComponent<AdsUnityController>();
        AdInterstitialController inters = managers.AddComponent<AdInterstitialController>();
        RateUsController rateUs = managers.AddComponent<RateUsController>();
        AppLovinController appLovin = managers.AddComponent<AppLovinController>();
        GiftHintAnimationController gifts = managers.AddComponent<GiftHintAnimationController>();

        // Only the menu panel starts active; every other panel is created inactive and is brought
        // in later by UIController.
        GameObject menu = Panel("Menu", true);
        anim.m_menuAnimatior = Clips(menu, "MenuEntry", "MenuExit");
        Button(menu, "Play", () => ui.OnGameEvent("Play"));
        // Each free-coins button shows its gift. Their controllers sit with the managers, so that both
        // follow the network while their panels are hidden too; the gifts follow the menu's.
        FreeCoinsController FreeCoins(GameObject parent, string name, out Image gift, out Animation giftAnimator, string clip)
        {
            FreeCoinsController controller = managers.AddComponent<FreeCoinsController>();
            controller.button = Button(parent, name, () => ads.ShowRewardedAd(true));
            gift = controller.button.gameObject.AddComponent<Image>();
            giftAnimator = Clips(controller.button.gameObject, clip + "Idle", clip + "Trumble");
            return controller;
        }
        // The returned controller goes into the gift controller here. The game panel's call below
        // discards it, leaving that controller only on the managers.
        gifts.m_freeCoinsController = FreeCoins(menu, "FreeCoins", out gifts.m_mainGiftImage, out gifts.m_mainGiftAnimator, "MainGift");
        // The toggle image is the Sound button's own Image, and the two sprites carry names so
        // that Screen can print which one it holds.
        sound._soundToggleImage = Button(menu, "Sound", () => sound.OnSoundButtonClick()).gameObject.AddComponent<Image>();
        sound.toggleOn = new Sprite { name = "SoundOn" };
        sound.toggleOff = new Sprite { name = "SoundOff" };
        sound.buttonClick = new AudioClip { name = "click" };
        sound.errorSound = new AudioClip { name = "error" };
        sound.nextLevelSound = new AudioClip { name = "next level" };

        GameObject gamePanel = Panel("Game", false);
        GameObject top = Make("Top", gamePanel);
        anim.m_topAnimator = Clips(top, "TopEntry", "TopExit");
        anim.m_lostLifeAnimator = Clips(Make("LostLife", top), "LostLifeIdle");
        // The three life arrays run in parallel: index i of each refers to the same Life object.
        lives.livesAnimation = new Animation[3];
        lives.livesImages = new Image[3];
        lives.livesTransform = new RectTransform[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject life = Make("Life" + i, top);
            lives.livesImages[i] = life.AddComponent<Image>();
            lives.livesAnimation[i] = Clips(life, "LifeEntry", "LifeExit");
            // The cast throws InvalidCastException unless the object's transform is a
            // RectTransform.
            lives.livesTransform[i] = (RectTransform)life.transform;
        }
        lives.lifeOn = new Sprite { name = "LifeOn" };
        lives.lifeOff = new Sprite { name = "LifeOff" };
        coins.m_coinsText = Label(top, "Coins");
        FreeCoins(top, "GameGift", out gifts.m_gameGiftImage, out gifts.m_gameGiftAnimator, "GameGift");
        // The hint click fills the pop-up first and only then brings the pop-up panel in.
        lives.m_hintButton = Button(top, "Hint", () => { popUp.OnPopUpHints(); ui.OnGameEvent("GenericPopUp"); }).gameObject.AddComponent<Image>();
        lives.m_hintOff = new Sprite { name = "HintOff" };
        lives.m_hintOn = new Sprite { name = "HintOn" };
        game._question = Label(gamePanel, "Question");
        anim.m_questionAnimator = Clips(game._question.gameObject, "QuestionEntry", "QuestionExit");
        game._answerContainer = Make("Answers", gamePanel);
        anim.m_answerAnimator = Clips(game._answerContainer, "AnswersEntry", "AnswersExit", "AnswersEntryAlt", "AnswersExitAlt");
        // The answer arrays are not created here. GameController must already provide at least
        // four slots in each, or the assignments throw IndexOutOfRangeException.
        for (int i = 0; i < 4; i++)
        {
            // Copies the loop index so that each listener keeps its own value. Capturing i
            // directly would give all four buttons the value 4 once the loop ends.
            int id = i;
            game._answerButton[i] = Button(game._answerContainer, "Answer" + i, () => game.OnAnswerClick(id));
            game._answerObjects[i] = game._answerButton[i].gameObject;
            game._answerTexts[i] = game._answerObjects[i].AddComponent<Text>();
            game._answerImage[i] = game._answerObjects[i].AddComponent<Image>();
        }
        game._gameImage = Make("GameImage", gamePanel).AddComponent<Image>();
        anim.m_gameImageAnimator = Clips(game._gameImage.gameObject, "GameImageEntry", "GameImageExit");
        game._fart = Make("Fart", gamePanel).AddComponent<Image>();
        // Both fields point at the same Levels object, the parent of every stage that BuildStages
        // makes.
        game._levelContainer = game.m_levels = Make("Levels", gamePanel);
        anim.m_levelAnimator = Clips(game.m_levels, "LevelsEntry", "LevelsExit");
        BuildStages(game, game.m_levels);

        GameObject popUpPanel = Panel("PopUp", false);
        anim.m_genericPopUpAnimator = Clips(popUpPanel, "GenericPopUpEntry", "GenericPopUpExit");
        popUp.m_genericTransform = (RectTransform)popUpPanel.transform;
        popUp.m_genericTittle = Label(popUpPanel, "Title");
        popUp.m_genericText = Label(popUpPanel, "Message");
        popUp.m_genericTextTransform = (RectTransform)popUp.m_genericText.transform;
        // No listener is given here, so the pop-up button starts with an empty click list.
        popUp.m_genericButton = Button(popUpPanel, "PopUpButton", null);
        popUp.m_genericButtonText = popUp.m_genericButton.gameObject.AddComponent<Text>();
        // Declared before its assignment so that the listener can pass the Close button itself.
        // The lambda reads the variable only when clicked, and by then it holds the button.
        Button close = null;
        close = Button(popUpPanel, "Close", () => ui.OnPopUpClick(close));
        // The in-app pop-up panel gets only its animation; no controller keeps a reference to the
        // panel itself.
        anim.m_inApsPopUpAnimator = Clips(Panel("InAps", false), "InApsEntry", "InApsExit");

        GameObject gameOver = Panel("GameOver", false);
        anim.m_gameOverAnimator = Clips(gameOver, "GameOverEntry", "GameOverExit");
        // Continue shows the rewarded video with false, whereas the free-coins buttons pass true.
        Button(gameOver, "Continue", () => ads.ShowRewardedAd(false));
        Button(gameOver, "Menu", () => ui.OnGameEvent("Menu"));
        GameObject victory = Panel("Victory", false);
        anim.m_victoryAnimator = Clips(victory, "VictoryEntry", "VictoryExit");
        Button(victory, "Menu", () => ui.OnGameEvent("Menu"));
        GameObject rateUsPanel = Panel("RateUs", false);
        anim.m_rateUsAnimator = Clips(rateUsPanel, "RateUsEntry", "RateUsExit");
        Button(rateUsPanel, "Later", rateUs.OnLater);
        Button(rateUsPanel, "OK", rateUs.OnOk);

        // These cross references are the wiring that scene fields would carry; each controller
        // reaches the others only through these fields.
        game.m_livesController = lives;
        game.m_uiController = ui;
        game.m_animator = anim;
        game.m_soundPlayer = sound;
        game.m_inters = inters;
        game.m_coins = coins;
        ui.m_gameController = game;
        ui.m_animator = anim;
        ui.m_appLovin = appLovin;
        ui.m_menuContainer = menu;
        ui.m_gameContainer = gamePanel;
        ui.m_genericPopUpContainer = popUpPanel;
        ui.m_gameOverContainer = gameOver;
        ui.m_victoryContainer = victory;
        lives.m_uiController = ui;
        lives.m_gameController = game;
        lives.m_soundPlayer = sound;
        popUp.m_uiController = ui;
        popUp.m_gameController = game;
        popUp.m_soundController = sound;
        popUp.m_coins = coins;
        ads.m_coinsController = coins;
        ads.m_popUpController = popUp;
        ads.m_gameController = game;
        ads.m_uiController = ui;
        rateUs.m_animator = anim;
        rateUs.m_rateUsContainer = rateUsPanel;

        // Load runs after every field above is assigned. One frame of FrameTime then passes, so
        // the first screen shows the state after that frame.
        Engine.Load();
        Engine.Frame(Engine.FrameTime);
    }

    /// <summary>The stages, children of the levels container named by their level number.</summary>
    static void BuildStages(GameController game, GameObject levels)
    {
        // Stage 2 has no click scripts: its buttons call the controller, as the scene's buttons do.
        GameObject stage2 = Make("2", levels);
        Level2Controller level2 = stage2.AddComponent<Level2Controller>();
        level2.levelController = game;
        Button(stage2, "Blue", level2.win);
        Button(stage2, "Red", level2.lose);

        GameObject stage7 = Make("7", levels);
        Level7Controller level7 = stage7.AddComponent<Level7Controller>();
        level7.levelController = game;
        // The background sits at (0, -4) relative to the stage and carries the click-error script,
        // so a tap on the background goes to that script.
        Touchable("Background", stage7, true, 0, -4).AddComponent<Level7ClickError>().level7Controller = level7;
        GameObject grandMa = Touchable("Grand Ma", stage7), train = Touchable("Train", stage7), stop = Touchable("Stop", stage7);
        // The train's collider and its sprite both measure 2 by 1, so Screen prints the train's
        // size; the other pieces keep the default sizes.
        train.GetComponent<Collider2D>().size = new Vector2(2, 1);
        train.AddComponent<SpriteRenderer>().size = new Vector2(2, 1);
        Level7GrandMaController grandMaController = level7.grandMaController = grandMa.AddComponent<Level7GrandMaController>();
        grandMaController.level7Controller = level7;
        grandMaController.grandMa = grandMa;
        // The three target places lie at (2, 0), (-6, 0) and (6, 3) from the stage's origin, while
        // the pieces themselves start at (0, 0).
        grandMaController.grandMaRef = Make("GrandMaPlace", stage7, true, 2, 0);
        Level7TrainController trainController = level7.trainController = train.AddComponent<Level7TrainController>();
        trainController.level7Controller = level7;
        trainController.train = train;
        trainController.trainRef = Make("TrainPlace", stage7, true, -6, 0);
        trainController.grandMa = grandMa;
        Level7StopController stopController = level7.stopController = stop.AddComponent<Level7StopController>();
        stopController.level7Controller = level7;
        stopController.stop = stop;
        stopController.stopRef = Make("StopPlace", stage7, true, 6, 3);

        // The three pieces of the sign start off the sheet, each at its own place.
        GameObject stage9 = Make("9", levels);
        Level9Controller level9 = stage9.AddComponent<Level9Controller>();
        Level9SignController sign = level9.signController = stage9.AddComponent<Level9SignController>();
        level9.levelController = game;
        sign.level9Controller = level9;
        Touchable("Background", stage9, true, 0, -4).AddComponent<Level9ClickError>().level9Controller = level9;
        GameObject sheet = Make("Sheet", stage9);
        SpriteRenderer sheetRenderer = sheet.AddComponent<SpriteRenderer>();
        sheetRenderer.size = new Vector2(4, 4);
        // Each tuple names a piece and the y of its place. All the places lie at x = -4, so Line's
        // place is (-4, 3), Circle's is (-4, 0) and Cigarette's is (-4, -3).
        foreach ((string piece, float y) in new[] { ("Line", 3f), ("Circle", 0f), ("Cigarette", -3f) })
        {
            GameObject go = Touchable(piece, stage9);
            // Fields are given by name in pairs. For Circle the script is Level9CircleController,
            // with circle set to the piece and circleRef set to CirclePlace, plus the level, the
            // sign, the sheet and its renderer.
            Component controller = Script(go, "Level9" + piece + "Controller", "level9Controller", level9, "signController", sign,
                piece.ToLower(), go, piece.ToLower() + "Ref", Make(piece + "Place", stage9, true, -4, y), "sheet", sheet, "sheetRenderer", sheetRenderer);
            // The sign's matching field, such as circleController, is found by reflection. A
            // misspelt name makes GetField return null, and SetValue then throws
            // NullReferenceException.
            typeof(Level9SignController).GetField(piece.ToLower() + "Controller").SetValue(sign, controller);
        }

        // Won by tapping one thing, lost by tapping the other.
        foreach ((int n, string right, string wrong) in new[] { (3, "Anvil", "Feather"), (4, "Cat", "Pillow"),
            (5, "Banana", "Carrot"), (6, "Bat", "Penguin"), (34, "Switch", "Lamp"), (38, "Doormat", "Flowerpot"), (40, "Door", "Window") })
        {
            // For n = 3 this makes object 3 with Level3Controller, then Anvil with
            // Level3ClickCorrect and Feather with Level3ClickError, both given the stage's
            // controller through their level3Controller field.
            Component controller = Script(Make(n.ToString(), levels), "Level" + n + "Controller", "levelController", game);
            Script(Touchable(right, controller.gameObject), "Level" + n + "ClickCorrect", "level" + n + "Controller", controller);
            Script(Touchable(wrong, controller.gameObject), "Level" + n + "ClickError", "level" + n + "Controller", controller);
        }

        GameObject stage35 = Make("35", levels);
        Level35Controller level35 = stage35.AddComponent<Level35Controller>();
        Level35ItemsController items35 = stage35.AddComponent<Level35ItemsController>();
        level35.levelController = game;
        level35.itemsController = items35;
        items35.level35Controller = level35;
        items35.items = new Level35ItemController[4];
        // The index is one-based and decides the slot, not the order of creation: Ant lands in
        // items[0], Mouse in items[1], Dog in items[2] and Elephant in items[3].
        foreach ((string animal, int index) in new[] { ("Dog", 3), ("Ant", 1), ("Elephant", 4), ("Mouse", 2) })
        {
            Level35ItemController item = Touchable(animal, stage35).AddComponent<Level35ItemController>();
            item.level35Controller = level35;
            item.itemsController = items35;
            item.item = item.gameObject;
            item.index = index;
            items35.items[index - 1] = item;
        }

        GameObject stage36 = Make("36", levels);
        Level36Controller level36 = stage36.AddComponent<Level36Controller>();
        Level36ButtonsController buttons36 = stage36.AddComponent<Level36ButtonsController>();
        level36.levelController = game;
        level36.buttonsController = buttons36;
        buttons36.level36Controller = level36;
        buttons36.buttons = new GameObject[3];
        buttons36.buttonsRef = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The places lie at x = 2i - 2, that is -2, 0 and 2, all on the row y = 0.
            buttons36.buttonsRef[i] = Make("Place" + (i + 1), stage36, true, 2 * i - 2, 0);
            Level36ButtonController button = Touchable("Button" + (i + 1), stage36).AddComponent<Level36ButtonController>();
            button.level36Controller = level36;
            button.buttonsController = buttons36;
            button.buttonUp = Make("Up", button.gameObject);
            // Each button starts with its Up child active and its Down child inactive.
            button.buttonDown = Make("Down", button.gameObject, false);
            // Button ids are one-based, so buttons[0] holds the button with id 1.
            button.buttonId = i + 1;
            buttons36.buttons[i] = button.gameObject;
        }

        GameObject stage37 = Make("37", levels);
        Level37Controller level37 = stage37.AddComponent<Level37Controller>();
        Level37ButtonController button37 = level37.buttonController = Touchable("Button", stage37).AddComponent<Level37ButtonController>();
        level37.levelController = game;
        button37.level37Controller = level37;
        button37.buttonUp = Make("Up", button37.gameObject);
        button37.buttonDown = Make("Down", button37.gameObject, false);

        GameObject stage39 = Make("39", levels);
        Level39Controller level39 = stage39.AddComponent<Level39Controller>();
        level39.levelController = game;
        // Only the egg starts active; the broken egg and the dinosaur are created inactive.
        GameObject egg = Touchable("Egg", stage39), brokenEgg = Touchable("Broken Egg", stage39, false), dinosaur = Touchable("Dinosaur", stage39, false);
        // One TextMesh, on the dinosaur, is shared by the egg's and the dinosaur's controllers, so
        // either one can change the text that Screen prints.
        TextMesh text39 = dinosaur.AddComponent<TextMesh>();
        Level39EggController eggController = level39.eggController = egg.AddComponent<Level39EggController>();
        eggController.level39Controller = level39;
        eggController.egg = egg;
        eggController.brokenEgg = brokenEgg;
        eggController.text = text39;
        Level39BrokenEggController brokenEggController = level39.brokenEggController = brokenEgg.AddComponent<Level39BrokenEggController>();
        brokenEggController.level39Controller = level39;
        brokenEggController.brokenEgg = brokenEgg;
        brokenEggController.dinosaur = dinosaur;
        Level39DinosaurController dinosaurController = level39.dinosaurController = dinosaur.AddComponent<Level39DinosaurController>();
        dinosaurController.level39Controller = level39;
        dinosaurController.dinosaur = dinosaur;
        dinosaurController.text = text39;
    }

    public string Command(string line)
    {
        // Splitting drops empty entries, so a run of spaces counts as one, and names are rejoined
        // with single spaces, as in "tap Grand Ma".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A tap takes the rest of the line as its name. A name that matches nothing leaves target
        // null, and the line falls through the later checks to the usage line.
        GameObject target = words.Length > 1 && words[0] == "tap" ? Find(string.Join(" ", words.Skip(1))) : null;
        // A drag needs at least four words. The name is everything between the first word and the
        // last two, so "drag Grand Ma 2 0" drags Grand Ma to (2, 0).
        GameObject dragged = words.Length > 3 && words[0] == "drag" ? Find(string.Join(" ", words.Skip(1).SkipLast(2))) : null;
        if (target != null)
        {
            Tap(target);
        }
        else if (dragged != null && float.TryParse(words[^2], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Drag(dragged, x, y);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
        }
        else
        {
            // An unrecognized line returns only this message, without calling Screen, so anything
            // the engine has said stays queued until the next screen.
            return "? " + line + "  (commands: tap NAME, drag NAME X Y, wait SECONDS, quit; NAME is one of tap's list)\n";
        }
        return Screen();
    }

    /// <summary>What the stand-ins printed, then the active panels, level, lives, sound, gifts, texts, where the
    /// draggable things and the sprites are, and what can be tapped.</summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        // Each message said since the last screen is printed once, and then the list is cleared.
        foreach (string said in Engine.said)
        {
            screen.AppendLine("  " + said);
        }
        Engine.said.Clear();
        GetContainers.SetContainerHashTable();
        string[] panels = GetContainers.GetAllContainers();
        screen.AppendLine("== " + string.Join(", ", panels) + " ==");
        GameController game = managers.GetComponent<GameController>();
        if (panels.Contains("Game"))
        {
            // _currentRound counts from zero, so round 0 prints as level 1. This line appears only
            // while the Game panel is listed.
            screen.AppendLine("level " + (game._currentRound + 1) + ", lives " + managers.GetComponent<LivesController>().GetCurrentLives());
        }
        Image sound = managers.GetComponent<SoundController>()._soundToggleImage;
        // activeInHierarchy is false while the menu panel is inactive, so the sound line shows
        // only while the menu is on screen.
        if (sound.gameObject.activeInHierarchy)
        {
            screen.AppendLine(sound.name + ": " + sound.sprite.name);
        }
        GiftHintAnimationController gifts = managers.GetComponent<GiftHintAnimationController>();
        foreach ((Animation gift, string shake) in new[] { (gifts.m_mainGiftAnimator, "MainGiftTrumble"), (gifts.m_gameGiftAnimator, "GameGiftTrumble") })
        {
            if (gift.gameObject.activeInHierarchy)
            {
                // A gift counts as shaking only while its Trumble clip plays; any other state, the
                // idle clip included, prints as idle.
                screen.AppendLine(gift.name + (gift.IsPlaying(shake) ? " gift shakes" : " gift is idle"));
            }
        }
        // Disabled Text components are left out, while every TextMesh is listed.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
        {
            screen.AppendLine(text.name + ": " + text.text);
        }
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
        {
            screen.AppendLine(text.name + ": " + text.text);
        }
        // Draggable things are those whose type has a non-public instance OnMouseDrag, found by
        // reflection; they are listed together with every SpriteRenderer.
        foreach (Component thing in UnityEngine.Object.FindObjectsOfType<Component>()
            .Where(c => c is SpriteRenderer || c.GetType().GetMethod("OnMouseDrag", BindingFlags.Instance | BindingFlags.NonPublic) != null))
        {
            Vector3 at = thing.transform.position;
            Vector2? size = (thing as SpriteRenderer)?.size;
            // Positions print with at most two decimals and a dot separator. A size is appended
            // only for sprite renderers, for example "Sheet at (0, 0), 4 x 4".
            screen.AppendLine(FormattableString.Invariant($"{thing.name} at ({at.x:0.##}, {at.y:0.##})") + (size == null ? "" : $", {size.Value.x} x {size.Value.y}"));
        }
        // The tap list comes from the same search that Find uses, so every name shown can be given
        // to tap.
        screen.AppendLine("tap: " + string.Join(", ", Touchable().Select(g => g.name)));
        return screen.ToString();
    }

    /// <summary>What a tap reaches: clickable buttons and objects with a collider, on screen.</summary>
    static IEnumerable<GameObject> Touchable()
    {
        // An object counts once even when several of its components match. A Button with
        // interactable false is left out, so a free-coins button without a network connection
        // drops from the list and cannot be found by tap.
        return UnityEngine.Object.FindObjectsOfType<Component>().Where(c => c is Button b ? b.interactable : c is Collider2D).Select(c => c.gameObject).Distinct();
    }

    /// <summary>By name, or by the end of its path such as 3/Anvil.</summary>
    static GameObject Find(string name)
    {
        // The leading slash makes the match start at a whole name: "Anvil" matches ".../3/Anvil"
        // but not a name such as "BigAnvil". When two objects match, such as the Menu buttons of
        // GameOver and Victory, the first one found wins, so a path such as Victory/Menu is needed
        // to pick one.
        return Touchable().FirstOrDefault(g => ("/" + Path(g)).EndsWith("/" + name));
    }

    /// <summary>
    /// Builds the path from the root down, for example Game/Levels/3/Anvil.
    /// </summary>
    static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    /// <summary>A button runs its listeners; anything else gets the press and the release. Then a frame passes.</summary>
    static void Tap(GameObject target)
    {
        // A Button's listeners run directly. Any other object gets the press and then the release
        // by SendMessage, with the pointer left where it was.
        Button button = target.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.Invoke();
        }
        else
        {
            target.SendMessage("OnMouseDown");
            target.SendMessage("OnMouseUp");
        }
        Engine.Frame(Engine.FrameTime);
    }

    /// <summary>Presses on the object, moves the pointer to the world point X, Y over ten frames, releases.</summary>
    static void Drag(GameObject target, float x, float y)
    {
        // Both ends are in screen space, and the end point keeps the target's own z.
        Vector3 from = Camera.main.WorldToScreenPoint(target.transform.position);
        Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(x, y, target.transform.position.z));
        Input.mousePosition = from;
        target.SendMessage("OnMouseDown");
        // A frame passes before each move, so the drag takes ten frames and one more runs after
        // the release. For example, moving from (0, 0) to (100, 50), the pointer goes to (10, 5),
        // then (20, 10), and so on up to (100, 50).
        for (int i = 1; i <= 10; i++)
        {
            Engine.Frame(Engine.FrameTime);
            Input.mousePosition = new Vector3(from.x + (to.x - from.x) * i / 10, from.y + (to.y - from.y) * i / 10, from.z);
            target.SendMessage("OnMouseDrag");
        }
        target.SendMessage("OnMouseUp");
        Engine.Frame(Engine.FrameTime);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the local position, so x and y are relative to the parent; with
        // a null parent the object is a root and x and y are world coordinates.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        // Activity is set last, after the object has been placed.
        go.SetActive(active);
        return go;
    }

    /// <summary>A screen panel, tagged as the scene's panels are.</summary>
    static GameObject Panel(string name, bool active)
    {
        // Panels are always roots, since Make is given a null parent.
        GameObject panel = Make(name, null, active);
        panel.tag = "Container";
        return panel;
    }

    static GameObject Touchable(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
        GameObject go = Make(name, parent, active, x, y);
        // The collider is what puts the object in Touchable's list.
        go.AddComponent<Collider2D>();
        return go;
    }

    static Animation Clips(GameObject go, params string[] clips)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (string clip in clips)
        {
            // Each clip is empty; only its name matters, for playing it and for IsPlaying checks.
            animation.AddClip(new AnimationClip(), clip);
        }
        return animation;
    }

    static Text Label(GameObject parent, string name) => Make(name, parent).AddComponent<Text>();

    static Button Button(GameObject parent, string name, UnityAction onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // A null listener is not added, which leaves a button whose click does nothing.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>Adds the script of that name and sets its fields, given as name and value, as the scene's data would.</summary>
    static Component Script(GameObject go, string type, params object[] fields)
    {
        // Type.GetType with a bare type name searches only the calling assembly and the core
        // library.
        Component script = go.AddComponent(Type.GetType(type));
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Arguments come in name and value pairs. An odd count makes fields[i + 1] throw
            // IndexOutOfRangeException, and a name that is not a public instance field makes
            // GetField return null and the call throw NullReferenceException.
            script.GetType().GetField((string)fields[i]).SetValue(script, fields[i + 1]);
        }
        return script;
    }
}
