/*
 * Builds each scene's objects in code and wires their fields to each other. Register maps three
 * scene names to builders. Engine.Load runs a builder with its loading flag set, so no Awake runs
 * until every field is assigned, and then the whole scene wakes at once. Helpers make objects,
 * labels, named blank assets, sounds, fades and press handlers, which MainGame uses to assemble
 * the full game. Objects made inactive are not woken by the load and stay asleep until something
 * activates them.
 */
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, wired as the scripts' fields say; art and sounds are named
/// blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before the first Engine.Load. Each name becomes a key that Main and the load
    /// command accept, and registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("LoadingScene", LoadingScene);
        Engine.AddScene("mainGame2", MainGame);
        Engine.AddScene("FacebookExample", FacebookExample);
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are an offset from the parent. For
    /// example, a child at y 0.017 under a box at x 1.5 ends at world (1.5, 0.017, 0). During a
    /// load, SetActive only records the flag.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f, float z = 0f)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, string text, GameObject parent = null, bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// An asset is just a new object carrying a name, so code that shows a sprite or clip can only
    /// report that name.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// Makes one asset per name in the given order, so index i of the array is the asset called
    /// names[i].
    /// </summary>
    static Texture[] Textures(params string[] names) => names.Select(n => Art<Texture>(n)).ToArray();

    static AudioSource Sound(GameObject owner, string clip)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.clip = Art<AudioClip>(clip);
        return source;
    }

    /// <summary>
    /// Starts with alpha 0, either as a blank raw image or as a "FEVER!" label. Show leaves such a
    /// label out until its alpha rises above 0.01.
    /// </summary>
    static FadeToNone Fade(string name, bool isRawImage)
    {
        GameObject faded = isRawImage ? Make(name) : Label(name, "FEVER!").gameObject;
        if (isRawImage) faded.AddComponent<RawImage>().color = new Color(1f, 1f, 1f, 0f);
        else faded.GetComponent<Text>().color = new Color(1f, 1f, 1f, 0f);
        FadeToNone fade = faded.AddComponent<FadeToNone>();
        fade.isRawImage = isRawImage;
        return fade;
    }

    /// <summary>
    /// These are the two actions Program's press command calls, enter then up, within one touch
    /// frame. Without this trigger the object cannot be pressed from the console.
    /// </summary>
    static void Press(GameObject button, System.Action enter, System.Action up)
    {
        EventTrigger trigger = button.AddComponent<EventTrigger>();
        trigger.pointerEnter = enter;
        trigger.pointerUp = up;
    }

    /// <summary>
    /// The label's LoadingSceneScript gets the same Text it sits on.
    /// </summary>
    static void LoadingScene()
    {
        Text loadingText = Label("loadingText", "");
        loadingText.gameObject.AddComponent<LoadingSceneScript>().m_text = loadingText;
        Make("facebook").AddComponent<FacebookScript>();
    }

    /// <summary>
    /// Each menu is a MenuBase on its own active object, which is how Program's click and show
    /// commands find it.
    /// </summary>
    static void FacebookExample()
    {
        Make("AccessTokenMenu").AddComponent<AccessTokenMenu>();
        Make("AppEvents").AddComponent<AppEvents>();
        Make("AppLinks").AddComponent<AppLinks>();
    }

    /// <summary>
    /// Adds the button script, its Image as selfImage and a click sound, then routes a console
    /// press to the script's pointer handlers, so any button made here can be pressed by name.
    /// </summary>
    static OnTouchButton Button(string name, string buttonType, GameObject parent = null)
    {
        GameObject made = Make(name, parent);
        OnTouchButton button = made.AddComponent<OnTouchButton>();
        button.buttonType = buttonType;
        button.selfImage = made.AddComponent<Image>();
        button.audioSource = Sound(made, "click");
        Press(made, button.OnPointerEnter, button.OnPointerUp);
        return button;
    }

    /// <summary>
    /// The Renderer is added before the script, so it already exists when the script wakes. The
    /// type string goes to stampType for a StampSetColor and to paperType for a CopyPaperScript;
    /// any other script, such as the boxes' SubScript, ignores it.
    /// </summary>
    static Renderer Colored<T>(string name, string type, GameObject parent = null, float x = 0f) where T : MonoBehaviour, new()
    {
        GameObject made = Make(name, parent, x: x);
        Renderer renderer = made.AddComponent<Renderer>();
        T script = made.AddComponent<T>();
        if (script is StampSetColor stamp) stamp.stampType = type;
        if (script is CopyPaperScript copy) copy.paperType = type;
        return renderer;
    }

    /// <summary>
    /// The fever texture's name is the main one's plus "Fever": "approveBox0" pairs with
    /// "approveBox0Fever".
    /// </summary>
    static animateOnBump Bump(Renderer renderer, string style, string texture)
    {
        animateOnBump bump = renderer.gameObject.AddComponent<animateOnBump>();
        bump.styleAnim = style;
        bump.MainTexture = Art<Texture>(texture);
        bump.FeverTexture = Art<Texture>(texture + "Fever");
        return bump;
    }

    /// <summary>
    /// The stack is a child of its box named after dir, e.g. "approveStack" under approveBox. Its
    /// stacked-paper template is taken out of the scene by Engine.Prefab, so the template never
    /// wakes and only its clones run. The two shot points are also children of the box, siblings of
    /// the stack, at heights 0.017 and -0.0033.
    /// </summary>
    static createPaperStack Stack(GameObject box, string dir, Texture[] papers)
    {
        createPaperStack stack = Make(dir + "Stack", box).AddComponent<createPaperStack>();
        stack.dir = dir;
        stack.loadedTexture = papers;
        stack.paperToStack = Engine.Prefab(Make("stackedPaper"));
        stack.paperToStack.AddComponent<Renderer>();
        stack.shotPatternS = Make(dir + "ShotS", box, y: 0.017f).transform;
        stack.shotPatternL = Make(dir + "ShotL", box, y: -0.0033f).transform;
        return stack;
    }

    /// <summary>
    /// For "Approve" this makes bigStampApprove with colour type "approve" and an animator state
    /// named "stampApprove". StampScriptCont and BigStampScript share the one renderer and the
    /// matching small stamp.
    /// </summary>
    static BigStampScript BigStamp(string type, Transform stampLocation, GameObject smallStamp)
    {
        Renderer renderer = Colored<StampSetColor>("bigStamp" + type, type.ToLower());
        GameObject made = renderer.gameObject;
        // When this 0.25-second state finishes playing, doneOnStamp is sent to every script on the
        // object.
        made.AddComponent<Animator>().AddState("stamp" + type, 0.25f, "doneOnStamp");
        StampScriptCont cont = made.AddComponent<StampScriptCont>();
        cont.rendererA = renderer;
        cont.smallStamp = smallStamp;
        cont.animationStateToPlay = "stamp" + type;
        BigStampScript big = made.AddComponent<BigStampScript>();
        big.stamp_type = type.ToLower();
        big.stampLocation = stampLocation;
        big.rendererA = renderer;
        big.smallStamp = smallStamp.GetComponent<Renderer>();
        big.stampScriptCont = cont;
        return big;
    }

    /// <summary>
    /// Objects are made before anything that refers to them. Because the whole build runs during a
    /// load, no script wakes until every assignment here is done.
    /// </summary>
    static void MainGame()
    {
        // This one array is shared by GlobalVar, both stacks, the paper template, the checker and
        // the touch script, so all of them see the same three textures.
        Texture[] papers = Textures("paper0", "paper1", "paper2");

        GameObject cameraObject = Make("Main Camera", z: -10f);
        Camera camera = cameraObject.AddComponent<Camera>();
        shakeCamera shake = cameraObject.AddComponent<shakeCamera>();

        // Menu
        GameObject logo = Make("logo");
        logo.AddComponent<Image>();
        GameObject title = Make("title");
        title.AddComponent<Image>();
        Text tapToStart = Label("tapToStart", "TAP TO START");
        GameObject version = Label("version", "v1.0").gameObject;
        OnTouchButton shopButton = Button("shopButton", "shop");
        OnTouchButton soundButton = Button("soundButton", "sound");
        soundButton.spriteToUseSounds = new[] { Art<Sprite>("soundOn"), Art<Sprite>("soundOff") };
        soundButton.selfImage.sprite = soundButton.spriteToUseSounds[0];
        OnTouchButton leaderboardButton = Button("leaderboardButton", "leaderboard");

        // Shop
        GameObject shopPanel = Make("shopPanel", active: false);
        shopPanel.AddComponent<Image>();
        OnTouchButton backButton = Button("backButton", "back", shopPanel);
        GameObject[] menu = { shopButton.gameObject, soundButton.gameObject, leaderboardButton.gameObject, title, tapToStart.gameObject };
        // Both buttons get the same two arrays, the panel to show and the menu items to hide; only
        // their buttonType, "shop" or "back", tells them apart.
        shopButton.shopToShow = backButton.shopToShow = new[] { shopPanel };
        shopButton.shopToHide = backButton.shopToHide = menu;
        Text unlockText = Label("unlockText", "", shopPanel);
        var entries = new StampShopScript[2];
        for (int i = 0; i < entries.Length; i++)
        {
            GameObject entry = Make("stampEntry" + i, shopPanel);
            entries[i] = entry.AddComponent<StampShopScript>();
            entries[i].m_image = entry.AddComponent<Image>();
            entries[i].check = Make("check" + i, entry);
            entries[i].check.AddComponent<Image>();
            entries[i].stampNumber = i;
            // Entries 0 and 1 get unlock numbers 1 and 3, and all entries share the one unlockText
            // label.
            entries[i].stampUnlockNumber = 1 + 2 * i;
            entries[i].UnlockInfoBG = Make("unlockInfo" + i, entry, false);
            entries[i].levelUnlockText = unlockText;
            Press(entry, entries[i].StampClickEnter, entries[i].StampClickExit);
        }
        // Each entry holds the other entry's check mark.
        entries[0].otherCheck = new[] { entries[1].check };
        entries[1].otherCheck = new[] { entries[0].check };

        // Desk
        Renderer table = Colored<StampSetColor>("table", "table");
        Renderer background = Colored<StampSetColor>("background", "background");
        // The boxes sit at x 1.5 and -1.5, mirrored about the centre; their SubScript takes no
        // type string.
        Renderer approveBox = Colored<SubScript>("approveBox", "", x: 1.5f);
        Renderer rejectBox = Colored<SubScript>("rejectBox", "", x: -1.5f);
        createPaperStack approveStack = Stack(approveBox.gameObject, "approve", papers);
        createPaperStack rejectStack = Stack(rejectBox.gameObject, "reject", papers);
        Renderer smallApprove = Colored<StampSetColor>("smallStampApprove", "approve");
        Renderer smallReject = Colored<StampSetColor>("smallStampReject", "reject");
        Colored<CopyPaperScript>("approveCopy", "approve");
        Colored<CopyPaperScript>("rejectCopy", "reject");
        // A single location shared by both big stamps and the touch script.
        Transform stampLocation = Make("stampLocation").transform;
        BigStampScript bigApprove = BigStamp("Approve", stampLocation, smallApprove.gameObject);
        BigStampScript bigReject = BigStamp("Reject", stampLocation, smallReject.gameObject);
        GameObject stampFace = Make("stampFace");
        // Show prints this renderer's sprite name as "stamp"; the script is given the two sprites
        // stamp0 and stamp1.
        StampGameScript stampGame = stampFace.AddComponent<StampGameScript>();
        stampGame.my_Renderer = stampFace.AddComponent<SpriteRenderer>();
        stampGame.textureToUse = new[] { Art<Sprite>("stamp0"), Art<Sprite>("stamp1") };
        GameObject pile = Make("paperPile");
        // The pile's fall animation is shared by the checker, the paper creator and the touch
        // script.
        animateOnClick fall = pile.AddComponent<animateOnClick>();

        // HUD
        Slider progress = Make("progress", active: false).AddComponent<Slider>();
        GameObject scoreText = Make("ScoreText", active: false);
        Text goal = Label("goal", "", scoreText);
        goal.gameObject.AddComponent<ScoreTextScript>().score_text = goal;
        Text score = Label("score", "0", scoreText);
        score.gameObject.AddComponent<ScoreOutScript>().m_text = score;
        Text best = Label("best", "");
        best.gameObject.AddComponent<HighscoreTexstScript>().m_text = best;
        Text wave = Label("wave", "");
        WaveNumberScript waveNumber = wave.gameObject.AddComponent<WaveNumberScript>();
        waveNumber.wavenumber_text = wave;
        Text feedback = Label("feedback", "");
        FeedbackScoreText feedbackScore = feedback.gameObject.AddComponent<FeedbackScoreText>();
        feedbackScore.m_Text = feedback;
        feedbackScore.myCamera = camera;
        FadeToNone zoneFade = Fade("zoneFade", true);

        GameObject gameOverUI = Make("GameOverUI", active: false);
        gameOverUI.AddComponent<Image>();
        gameOverUI.AddComponent<playOnGameOver>();
        Sound(gameOverUI, "gameOver");
        Text gameOverText = Label("gameOverText", "", gameOverUI);
        gameOvertext gotext = gameOverText.gameObject.AddComponent<gameOvertext>();
        gotext.ownText = gameOverText;
        GameObject tapAnywhere = Label("TapAnywhere", "TAP ANYWHERE", active: false).gameObject;
        GameObject winUI = Make("WinUI", active: false);
        winUI.AddComponent<Image>();
        Sound(winUI, "win");
        playOnWin win = winUI.AddComponent<playOnWin>();
        win.m_Text = Label("winText", "", winUI);

        // The round timer's label starts at "21" and gets the game-over UI and text. The countdown
        // timer below refers back to it through otherTimerText.
        TimerText roundTimer = Label("timer", "21").gameObject.AddComponent<TimerText>();
        roundTimer.timer_text = roundTimer.GetComponent<Text>();
        roundTimer.textStyle = "round";
        roundTimer.feedback = Label("timerFeedback", "");
        roundTimer.BG = Make("timerWarning", active: false);
        roundTimer.BG.AddComponent<Image>();
        roundTimer.gotext = gotext;
        roundTimer.GameOverUI = gameOverUI;
        TimerText countdown = Label("countdown", "").gameObject.AddComponent<TimerText>();
        countdown.timer_text = countdown.GetComponent<Text>();
        countdown.textStyle = "countdown";
        countdown.otherTimerText = roundTimer;

        // Fever
        GameObject feverBarObject = Make("feverBar", active: false);
        Slider feverBar = feverBarObject.AddComponent<Slider>();
        // With maxValue 10, the Slider keeps any value given to it between 0 and 10.
        feverBar.maxValue = 10f;
        FeverBarScript fever = feverBarObject.AddComponent<FeverBarScript>();
        fever.slider = feverBar;
        // The active-mode image starts hidden and the inactive one starts shown.
        fever.activeMode = Make("feverActive", feverBarObject, false);
        fever.activeMode.AddComponent<Image>();
        fever.inactiveMode = Make("feverInactive", feverBarObject);
        fever.fadeToNone = Fade("feverFlash", true);
        fever.feverModeText = Fade("feverText", false);
        fever.feverModeBar = Fade("feverBarFlash", true);
        fever.particleSystem = Make("feverParticles").AddComponent<ParticleSystem>();
        fever.score_text = score;

        // Zones
        GameObject zones = Make("zones");
        Sound(zones, "zoneChange");
        // Each colour table holds two hex strings without a '#', just as each box texture array
        // holds two textures.
        ZoneHelperScript zone = zones.AddComponent<ZoneHelperScript>();
        zone.approveBox = approveBox;
        zone.rejectBox = rejectBox;
        // These box bumps are also handed to the touch script below, which adds two more for the
        // small stamps.
        zone.approveBoxBump = Bump(approveBox, "big", "approveBox0");
        zone.rejectBoxBump = Bump(rejectBox, "big", "rejectBox0");
        zone.approveStamp = bigApprove.rendererA;
        zone.rejectStamp = bigReject.rendererA;
        zone.approveStampSmall = smallApprove;
        zone.rejectStampSmall = smallReject;
        zone.background = background;
        zone.table = table;
        zone.boxTexturesApprove = Textures("approveBox0", "approveBox1");
        zone.boxTexturesReject = Textures("rejectBox0", "rejectBox1");
        zone.colorForApproveStamp = new[] { "2E7D32", "1565C0" };
        zone.colorForRejectStamp = new[] { "C62828", "6A1B9A" };
        zone.colorForTable = new[] { "8D6E63", "607D8B" };
        zone.colorForBackground = new[] { "FFF3E0", "E3F2FD" };
        zone.colorForApprovePaper = new[] { "C8E6C9", "B3E5FC" };
        zone.colorForRejectPaper = new[] { "FFCDD2", "E1BEE7" };

        GameObject levelCompleteObject = Make("levelComplete");
        // Gets both boxes and stacks, the win UI and the round timer; the win UI's script points
        // back at it.
        LevelCompleteScript levelComplete = levelCompleteObject.AddComponent<LevelCompleteScript>();
        levelComplete.approveBox = approveBox.gameObject;
        levelComplete.rejectBox = rejectBox.gameObject;
        levelComplete.appStack = approveStack;
        levelComplete.rejStack = rejectStack;
        levelComplete.WinUI = winUI;
        levelComplete.timerText = roundTimer;
        win.levelCompleteScript = levelComplete;

        // Game state and the papers
        GameObject globals = Make("globals");
        // GlobalVar's static fields, such as currentLayer and cardsMain, are what Program's show
        // reads for the top paper.
        GlobalVar globalVar = globals.AddComponent<GlobalVar>();
        globalVar.usedTexture = papers;
        globalVar.theSlider = progress;

        // The paper template is out of the scene, so its CardScript never wakes. The paper creator
        // clones it, and each clone gets its own copies of the components and a separate material.
        GameObject paper = Engine.Prefab(Make("paper"));
        paper.AddComponent<Renderer>();
        paper.AddComponent<CardScript>().loadedTexture = papers;
        // An in-scene CardScript that holds most of the game's references, unlike the template's
        // bare one.
        CardScript checker = Make("checker").AddComponent<CardScript>();
        checker.gameObject.AddComponent<Renderer>();
        checker.AnimOnCl = fall;
        checker.levelCompleteScript = levelComplete;
        checker.GameOverUI = gameOverUI;
        checker.loadedTexture = papers;
        checker.thePaperStackApprove = approveStack;
        checker.thePaperStackReject = rejectStack;
        checker.m_Text = tapToStart;
        checker.gotext = gotext;
        checker.ShakeTheCamera = shake;
        checker.winUI = winUI;
        checker.feverBarScript = fever;
        checker.feedbackScoreText = feedbackScore;
        checker.zoneHelperScript = zone;
        checker.fadeToNone = zoneFade;

        PaperCreatorScript creator = Make("paperCreator").AddComponent<PaperCreatorScript>();
        checker.paperCreatorScript = creator;
        creator.globalVar = globalVar;
        creator.paperToClone = paper;
        creator.approveScript = bigApprove;
        creator.rejectScript = bigReject;
        creator.approveStack = approveStack;
        creator.rejectStack = rejectStack;
        creator.ParentAnchor = pile;
        creator.AnimOnC = fall;

        GameObject flyingPaper = Engine.Prefab(Make("flyingPaper"));
        flyingPaper.AddComponent<Renderer>();
        // The marks are made after Prefab, so they stay in Engine's object list; being inactive,
        // they are never woken or found by name. Clones of the flying paper copy them as children.
        Make("approveMark", flyingPaper, false);
        Make("rejectMark", flyingPaper, false);

        // Touch
        GameObject input = Make("input");
        Sound(input, "stamp0");
        // The touch script is the hub for input and gets nearly every object above, from stamps
        // and stacks to the timers, fever bar, zone helper and menu buttons.
        TouchScript touch = input.AddComponent<TouchScript>();
        touch.paper = flyingPaper;
        touch.m_Text = tapToStart;
        touch.cardScript = checker;
        touch.approveScript = bigApprove;
        touch.rejectScript = bigReject;
        touch.approveStack = approveStack.gameObject;
        touch.rejectStack = rejectStack.gameObject;
        touch.smallStampApprove = smallApprove.gameObject;
        touch.smallStampReject = smallReject.gameObject;
        touch.loadedTexture = papers;
        touch.stampLocation = stampLocation;
        touch.patternShotA = approveStack.shotPatternS;
        touch.patternShotAL = approveStack.shotPatternL;
        touch.patternShotR = rejectStack.shotPatternS;
        touch.patternShotRL = rejectStack.shotPatternL;
        touch.timerText = roundTimer;
        touch.timerTextCountdown = countdown;
        touch.sliderProgress = progress;
        touch.slider = progress.gameObject;
        touch.Logo = logo;
        touch.fallpaperDown = fall;
        // Bump order is approve box, reject box, small approve stamp, small reject stamp; the last
        // two are made here.
        touch.animateBump = new[] { zone.approveBoxBump, zone.rejectBoxBump, Bump(smallApprove, "stamp", "smallStamp"), Bump(smallReject, "stamp", "smallStamp") };
        touch.titleImage = title;
        touch.TapAnywhere = tapAnywhere;
        touch.ScoreText = scoreText;
        touch.audioToPlay = new[] { Art<AudioClip>("stamp0"), Art<AudioClip>("stamp1"), Art<AudioClip>("stamp2"), Art<AudioClip>("feverStamp") };
        touch.levelCompleteScript = levelComplete;
        touch.feverBar = feverBar;
        touch.feverBarGO = feverBarObject;
        touch.zoneHelperScript = zone;
        touch.fadeToNone = zoneFade;
        touch.soundButton = soundButton.gameObject;
        touch.shopButton = shopButton.gameObject;
        touch.leaderboardButton = leaderboardButton.gameObject;
        touch.versionNumberText = version;
    }
}
