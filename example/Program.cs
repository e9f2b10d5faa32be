// The host example: it does the engine's part for the game's scripts in src/. It registers the
// scenes and builds each in code with working field values, as the scene files would (sprites and
// sounds are blank placeholders with names), runs the frames, and passes the player's taps and
// button presses in, read one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Set by managers() and read by button(), so every scene builder calls managers() before it
    /// creates any button. Each build replaces it with the new scene's music manager, so buttons
    /// play the sound of their own scene.
    /// </summary>
    static SolranorMusicManager sMusic;

    public static void Main(string[] args)
    {
        // The first argument, when given, becomes the save folder. With none, the current
        // Application.persistentDataPath is passed through, and start assigns it back unchanged.
        start(args.Length > 0 ? args[0] : Application.persistentDataPath);
        Console.WriteLine("commands: tap X Y, wait S, click NAME, drag DX, show, quit");
        string line;
        // Reading stops at the end of input, where ReadLine returns null and command is not
        // called, or when command returns false for "quit".
        while ((line = Console.ReadLine()) != null && command(line)) { }
    }

    /// <summary>Starts the game afresh with its progress kept in dataPath: scene 0 is loaded.</summary>
    public static void start(string dataPath)
    {
        // The reset comes first, so that nothing set below is undone by it.
        Engine.reset();
        Application.persistentDataPath = dataPath;
        Engine.addScene("EmptyScene", () => obj("EmptySceneController").AddComponent<EmptySceneController>());
        Engine.addScene(Setting.SCENE_GAME, gameScene);
        Engine.addScene(Setting.SCENE_SELECT_CHARACTER, selectCharacterScene);
        Engine.addScene(Setting.SCENE_NEW_CHARACTER, newCharacterScene);
        Engine.addScene(Setting.SCENE_CHALLENGES, challengesScene);
        Engine.loadScene(0);
    }

    /// <summary>Carries out one command line; false once the player quits.</summary>
    public static bool command(string line)
    {
        // Runs of spaces give no empty words. A blank line gives an empty array, so FirstOrDefault
        // is null and the null case does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "1.5" read the same under any locale. A missing word or an
        // unparsable number throws out of command, and Main does not catch it.
        float number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case "tap":
                // A tap is two frames at the same point. The first frame sees finger 0 in phase
                // Began and the second sees it Ended, each with that single touch in
                // Engine.touches.
                foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
                {
                    Engine.touches = new[] { new Touch { fingerId = 0, position = new Vector2(number(1), number(2)), phase = phase } };
                    Engine.frame();
                }
                break;
            case "wait":
                Engine.run(number(1));
                break;
            case "click":
                // Only active objects count, because some buttons are built hidden: Gift, AddGem,
                // RewardVideo and NewCharacter all start inactive at one spot. The first match
                // that has a Button is used; with none, no frame runs.
                Button button = Engine.sceneObjects().Where(go => go.activeInHierarchy && go.name == words[1])
                    .Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
                if (button == null) break;
                // Invoke runs the listeners in the order they were added, so the click sound from
                // button() comes before the handler. A frame follows so the scripts can react.
                button.onClick.Invoke();
                Engine.frame();
                break;
            case "drag":
                // Moves the character list's content sideways by DX units, as a swipe would, then
                // runs a frame for the panel to react. Outside the character scene there is no
                // panel, so nothing happens.
                SelectCharacterPanel panel = UnityEngine.Object.FindObjectOfType<SelectCharacterPanel>();
                if (panel == null) break;
                panel.mTargetGameObject.position = panel.mTargetGameObject.position + new Vector3(number(1), 0);
                Engine.frame();
                break;
            case "show":
                // Only root objects start a walk, because show descends into the children itself;
                // starting from every object would print each child more than once.
                foreach (GameObject go in Engine.sceneObjects().Where(go => go.transform.parent == null)) show(go.transform, 0);
                break;
            case "quit":
                return false;
            case null:
                break;
            default:
                Console.WriteLine("commands: tap X Y, wait S, click NAME, drag DX, show, quit");
                break;
        }
        return true;
    }

    static void show(Transform t, int depth)
    {
        // An inactive object is skipped together with its whole subtree, so hidden canvases such
        // as GameOverMenu print nothing.
        if (!t.gameObject.activeInHierarchy) return;
        string what = "";
        SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
        Image image = t.GetComponent<Image>();
        Text text = t.GetComponent<Text>();
        // With no sprite set, ?. leaves the name blank, and the colour is still printed.
        if (sprite != null) what += " sprite " + sprite.sprite?.name + " " + sprite.color;
        if (image != null) what += " image " + image.sprite?.name + " " + image.color;
        // Line breaks in the text become spaces so that each object stays on one output line.
        if (text != null) what += " text \"" + text.text.Replace("\n", " ") + "\" " + text.color;
        // Scale and turn are printed only when they differ from 1 and 0. The angle is rounded to
        // whole degrees, so 44.6 prints as 45.
        if (t.localScale.x != 1 || t.localScale.y != 1) what += " scale " + t.localScale;
        if (t.eulerAngles.z != 0) what += " turned " + t.eulerAngles.z.ToString("0") + "°";
        // Indentation is two spaces per depth: a child of a root gets 2 and its own child gets 4.
        // The position shown is the world position.
        Console.WriteLine(new string(' ', depth * 2) + t.gameObject.name + " " + t.position + what);
        for (int i = 0; i < t.childCount; i++) show(t.GetChild(i), depth + 1);
    }

    // --- what the scene files hold

    static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the local position, so x and y are relative to the parent.
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y);
        // Activity is set last. A parent built inactive hides its children too, since show and
        // click both test activeInHierarchy.
        go.SetActive(active);
        return go;
    }

    static GameObject sprite(string name, GameObject parent, float x, float y, string spriteName)
    {
        GameObject go = obj(name, parent, x, y);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(spriteName);
        return go;
    }

    static GameObject image(string name, GameObject parent, float x, float y, string spriteName, float alpha = 1)
    {
        GameObject go = obj(name, parent, x, y);
        Image image = go.AddComponent<Image>();
        image.sprite = new Sprite(spriteName);
        // The tint is white with the given alpha; the fade and blink images pass 0, so they start
        // fully transparent.
        image.color = new Color(1, 1, 1, alpha);
        return go;
    }

    static Text text(string name, GameObject parent, float x, float y, string value = "", bool active = true)
    {
        Text text = obj(name, parent, x, y, active).AddComponent<Text>();
        text.text = value;
        return text;
    }

    /// <summary>A button wired, as the scene file would, to its handler and to the button sound.</summary>
    static Button button(string name, GameObject parent, float x, float y, UnityAction onClick, bool active = true)
    {
        // The sprite name is the button name in lower case, for example "NoAds" gives "noads".
        Button button = image(name, parent, x, y, name.ToLower()).AddComponent<Button>();
        // The button is built active and then hidden here when active is false, after its image
        // and Button are attached.
        button.gameObject.SetActive(active);
        // The click sound is added first, so it plays before the handler. A null onClick leaves
        // only the sound, and a handler can be added afterwards, as the Sound button's mutePress
        // is.
        button.onClick.AddListener(sMusic.playButton);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static BoxCollider2D box(GameObject go, float width, float height, string tag = "Untagged")
    {
        // The tag is set along with the collider: "wall" marks the two walls and "Player" the
        // player and its shadows; every other box stays "Untagged".
        go.tag = tag;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    static Rigidbody2D body(GameObject go)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        // Every body is kinematic, so it moves by the velocity set on it or by scripts, not by
        // forces or gravity.
        body.isKinematic = true;
        return body;
    }

    /// <summary>
    /// Canvases are always roots. One built with active false hides everything under it until it is
    /// shown.
    /// </summary>
    static Canvas canvas(string name, bool active = true) => obj(name, null, 0, 0, active).AddComponent<Canvas>();

    /// <summary>A particle that rises, fades and goes.</summary>
    static GameObject fadingParticle(string name, float deltaY)
    {
        GameObject go = sprite(name, null, 0, 0, name);
        CoinUpTextController rise = go.AddComponent<CoinUpTextController>();
        rise.deltaY = deltaY;
        rise.timeY = 0.4f;
        rise.procentTimeToStartAlpha = 0.5f;
        // The prefab that Engine.prefab returns is handed back, so callers keep it rather than the
        // object built here. The coin's "+1" Text is added to that returned prefab afterwards.
        return Engine.prefab(go);
    }

    static GameObject managers()
    {
        // Every scene builder except the empty one starts here. Besides building the shared
        // Managers object, this sets sMusic, which button() needs.
        GameObject go = obj("Managers");
        go.AddComponent<SolranorEngine>();
        sMusic = go.AddComponent<SolranorMusicManager>();
        sMusic.soundVolume = sMusic.musicVolume = 1;
        // There is one entry per sound, and each clip carries the same name as its entry.
        sMusic.sounds = new[] { "button", "gem", "gemGift", "jump", "dirChanged", "playerHit", "enemyChangeDir",
                "challengeComplete", "newCharacterScene", "newCharaterMenu" }
            .Select(n => new SolranorMusicManager.SoundData { name = n, clip = new AudioClip(n) }).ToArray();
        PlayerSkinController skins = go.AddComponent<PlayerSkinController>();
        (string name, PlayerSkinController.TypeSkin type)[] characters = {
            ("hero", PlayerSkinController.TypeSkin.SIMPLE), ("ninja", PlayerSkinController.TypeSkin.SIMPLE),
            ("robot", PlayerSkinController.TypeSkin.SIMPLE), ("knight", PlayerSkinController.TypeSkin.GOAL),
            ("wizard", PlayerSkinController.TypeSkin.GOAL), ("gold", PlayerSkinController.TypeSkin.PAY) };
        // There are six characters, whose array index is their place in this list: hero 0 through
        // gold 5. The menu sprite uses the name and the game sprite adds "_game", for example
        // "knight" and "knight_game".
        skins.skinDatas = characters.Select(c => new PlayerSkinController.SkinData {
            menuSprite = new Sprite(c.name), gameSprite = new Sprite(c.name + "_game"), type = c.type }).ToArray();
        GoalManager goals = go.AddComponent<GoalManager>();
        (GoalManager.TypeGoal type, int target)[] kinds = {
            (GoalManager.TypeGoal.GEM, 2), (GoalManager.TypeGoal.JUMP, 3), (GoalManager.TypeGoal.SCORE, 5),
            (GoalManager.TypeGoal.COLLECT_GAME, 3), (GoalManager.TypeGoal.COLLECT_JUMP, 10),
            (GoalManager.TypeGoal.COLLECT_GEM, 5), (GoalManager.TypeGoal.COLLECT_SCORE, 30),
            (GoalManager.TypeGoal.SCORE_WITHOUT_GEM, 8) };
        // There are eight goals, one per kind, each with the target listed beside it, such as 3
        // for JUMP and 30 for COLLECT_SCORE.
        goals.goals = kinds.Select(k => new GoalManager.ObjectGoal { type = k.type, target = k.target }).ToArray();
        goals.challengeSkins = new[] { 2, 4 };
        return go;
    }

    static void gameScene()
    {
        GameObject managers = Game.managers();
        // The touch manager joins the shared Managers object only in the game scene.
        SolranorTouchManager touchManager = managers.AddComponent<SolranorTouchManager>();

        GameObject backgroundParticle = sprite("backgroundParticle", null, 0, 0, "particle");
        // The background particle is drawn at 0.4 alpha.
        backgroundParticle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);
        // The particle drifts 0.6 units left and 0.1 up per second through its kinematic body.
        body(backgroundParticle).velocity = new Vector2(-0.6f, 0.1f);
        backgroundParticle.AddComponent<AlwaysRotation>().speedRotation = 45;
        GameObject tapParticle = fadingParticle("tapParticle", 0.6f), hitParticle = fadingParticle("hitParticle", 0.3f);
        SolranorObjectPool pool = managers.AddComponent<SolranorObjectPool>();
        // The pool is given ten of each of the three prefabs: background, tap and hit particles.
        pool.entries = new[] { Engine.prefab(backgroundParticle), tapParticle, hitParticle }
            .Select(p => new SolranorObjectPool.ObjectPoolEntry { prefab = p, count = 10 }).ToList();

        Canvas fadeCanvas = canvas("Fade");
        fadeCanvas.gameObject.AddComponent<SolranorAutoFade>().imageFade = image("FadeImage", fadeCanvas.gameObject, 0, 0, "white", 0).GetComponent<Image>();

        Camera camera = obj("Main Camera", null, 0, 0).AddComponent<Camera>();
        // The camera is fixed to Setting.width units across.
        camera.gameObject.AddComponent<SolranorFixedWidthCamera>().screenWidthUnit = Setting.width;

        ColorBackgroundController colors = obj("Colors").AddComponent<ColorBackgroundController>();
        colors.background = sprite("Background", null, 0, 0, "background");
        // The background sprite is stretched 20 by 12 around the origin.
        colors.background.transform.localScale = new Vector3(20, 12, 1);
        colors.wallUp = sprite("WallUp", null, 0, 3, "wall");
        colors.wallDown = sprite("WallDown", null, 0, -3, "wall");
        // Each wall is 40 wide and 0.5 tall, at y = 3 and y = -3, so the open space between their
        // inner edges runs from -2.75 to 2.75. The upper collider is kept for the tap effect.
        BoxCollider2D ceiling = box(colors.wallUp, 40, 0.5f, "wall");
        box(colors.wallDown, 40, 0.5f, "wall");
        // Background and wall colours have four entries each, so the two lists stay the same
        // length.
        colors.backroundColors = new[] { new Color(0.2f, 0.3f, 0.5f), new Color(0.4f, 0.2f, 0.4f), new Color(0.2f, 0.4f, 0.3f), new Color(0.5f, 0.3f, 0.2f) };
        colors.wallColors = new[] { new Color(0.9f, 0.8f, 0.3f), new Color(0.3f, 0.9f, 0.8f), new Color(0.9f, 0.4f, 0.6f), new Color(0.6f, 0.9f, 0.4f) };
        colors.timeTweenColor = 1;
        colors.changeIntervalScore = 10;
        // Five speed factors rise in steps of 0.15, from 1 to 1.6.
        colors.enemySpeedProcents = new[] { 1f, 1.15f, 1.3f, 1.45f, 1.6f };

        GameObject enemy = obj("enemy");
        EnemyController enemyController = enemy.AddComponent<EnemyController>();
        body(enemy);
        box(enemy, 0.7f, 0.7f);
        // The enemy root carries the controller, body and 0.7 box, while its visible sprite is a
        // child.
        enemyController.mainGameObject = sprite("sprite", enemy, 0, 0, "enemy");
        foreach (int direction in new[] { -1, 1 })
        {
            // There is one copy per side, direction -1 for left and 1 for right. Each copy has its
            // own sprite, kinematic body and box of the same size.
            GameObject copy = sprite(direction < 0 ? "copyLeft" : "copyRight", enemy, 0, 0, "enemy");
            copy.AddComponent<CopyPosController>().direction = direction;
            body(copy);
            box(copy, 0.7f, 0.7f);
        }
        // Hits use the rising hit particle, 2 to 4 of them, with a 0.3 offset.
        enemyController.particleEnemyHit = hitParticle;
        enemyController.particleDeltaY = 0.3f;
        enemyController.particleMin = 2;
        enemyController.particleMax = 4;
        // Spawn speed is drawn between 2.5 and 3.5 and the spawn angle between 25 and 55.
        enemyController.speedMin = 2.5f;
        enemyController.speedMax = 3.5f;
        enemyController.angleSpawnMin = 25;
        enemyController.angleSpawnMax = 55;

        GameObject coin = sprite("gem", null, 0, 0, "gem");
        box(coin, 0.6f, 0.6f);
        CoinController coinController = coin.AddComponent<CoinController>();
        coinController.coinUpText = fadingParticle("coinUpText", 1);
        // The "+1" Text goes onto the prefab returned by fadingParticle, not onto a new object.
        coinController.coinUpText.AddComponent<Text>().text = "+1";
        coinController.coinUpY = 0.5f;
        coinController.deltaY = 0.2f;
        coinController.speedY = 0.4f;
        coinController.timeAlphaBegin = 0.3f;
        coinController.timeAlphaEnd = 0.2f;
        coinController.scaleEnd = 1.5f;

        // The GameController object sits at y 1.8.
        GameController game = obj("GameController", null, 0, 1.8f).AddComponent<GameController>();
        game.enemy = Engine.prefab(enemy);
        // There are six spawn times, starting at 2 and growing to 10.
        game.timeSpawns = new[] { 2f, 5, 5, 6, 8, 10 };
        game.coin = Engine.prefab(coin);
        // Coins appear at x 7, with y between -2.3 and -1, inside the walls' open space.
        game.coinSpawnX = 7;
        game.coinSpawYMin = -2.3f;
        game.coinSpawYMax = -1;
        game.coinSpawnDelta = 2;
        game.coinSpawnTime = 1.5f;
        game.scoreTime = 1;

        // The player starts with "hero_game", the game sprite of character 0. At y -2.25 its 0.8
        // box reaches down to -2.65, just above the lower wall's edge at -2.75.
        GameObject player = sprite("Player", null, 0, -2.25f, "hero_game");
        box(player, 0.8f, 0.8f, "Player");
        body(player);
        PlayerController playerController = player.AddComponent<PlayerController>();
        playerController.speedX = 4;
        playerController.spedJump = 9;
        playerController.accelerationJump = -30;
        playerController.dieAngleMin = 30;
        playerController.dieAngleMax = 60;
        playerController.dieSpeed = 8;
        playerController.dieAngleSpeedMin = 200;
        playerController.dieAngleSpeedMax = 400;
        foreach (int direction in new[] { -1, 1 })
        {
            // There is one shadow per side, with the same sprite, tag and box as the player but no
            // body of its own.
            GameObject shadow = sprite(direction < 0 ? "ShadowLeft" : "ShadowRight", player, 0, 0, "hero_game");
            shadow.AddComponent<ShadowPlayerController>().direction = direction;
            box(shadow, 0.8f, 0.8f, "Player");
        }

        // Background particles are spawned at x 9 with y from -2.5 to 2.5, one or two at a time,
        // with timeDelta 2.
        BackgroundParticleManager particles = obj("BackgroundParticles").AddComponent<BackgroundParticleManager>();
        particles.particle = backgroundParticle;
        particles.yMin = -2.5f;
        particles.yMax = 2.5f;
        particles.xPos = 9;
        particles.timeDelta = 2;
        particles.minParticle = 1;
        particles.maxParticle = 2;
        TapDownEffectController tapEffect = obj("TapEffect").AddComponent<TapDownEffectController>();
        tapEffect.camera = camera;
        // The tap effect gets the ceiling collider built for WallUp, and the camera, along with 2
        // to 4 particles and a clearance of 0.5.
        tapEffect.celling = ceiling;
        tapEffect.tapEffectParticle = tapParticle;
        tapEffect.minParticle = 2;
        tapEffect.maxParticle = 4;
        tapEffect.clearanceHeight = 0.5f;

        UiCanvasController ui = obj("UiCanvasController").AddComponent<UiCanvasController>();
        ui.mainMenu = mainMenu(game);
        ui.gameMenu = canvas("GameMenu");
        text("Score", ui.gameMenu.gameObject, 0, 4).gameObject.AddComponent<ScoreTextController>();
        CoinTextController gems = text("Gems", ui.gameMenu.gameObject, 7, 4).gameObject.AddComponent<CoinTextController>();
        gems.scaleAnim = 1.3f;
        gems.scaleTime = 0.1f;
        image("GemIcon", ui.gameMenu.gameObject, 6.3f, 4, "gem").AddComponent<ImageColorBackround>().colorIsFloor = true;
        // The first three children are Score, Gems and GemIcon, in the order built above. Adding
        // another child before them would move UiGameOverDestroy onto it.
        for (int i = 0; i < 3; i++) ui.gameMenu.transform.GetChild(i).gameObject.AddComponent<UiGameOverDestroy>();
        // The game-over, help and challenge canvases are all built hidden.
        ui.gameOverMenu = gameOverMenu(game);
        ui.help = helpCanvas();
        ui.challenge = challengeCanvas();

        Canvas effect = canvas("EffectCanvas");
        CanvasEffectController blink = effect.gameObject.AddComponent<CanvasEffectController>();
        blink.blinkEffectImage = image("Blink", effect.gameObject, 0, 0, "white", 0);
        blink.alpha1 = 0.8f;
        blink.timeAlpha1 = 0.05f;
        blink.timeAlpha0 = 0.3f;
    }

    static Canvas mainMenu(GameController game)
    {
        Canvas menu = canvas("MainMenu");
        UiMainMenuController controller = menu.gameObject.AddComponent<UiMainMenuController>();
        GameObject logo = image("Logo", menu.gameObject, 0, 2, "logo");
        // Play calls game.playDown after the click sound.
        Button play = button("Play", menu.gameObject, 0, 0, game.playDown);
        foreach (GameObject element in new[] { logo, play.gameObject })
        {
            element.AddComponent<UiMainMenuElementController>().timeAlpha = 0.3f;
            UiElementStartAnimation animation = element.AddComponent<UiElementStartAnimation>();
            // The logo animates at once and Play 0.2 later, so the two arrive one after the other.
            animation.timeWait = element == logo ? 0 : 0.2f;
            // Each element has one tween group: an ease-out alpha over 0.5 and an elastic scale
            // over 0.6, both with empty value arrays.
            animation.tweensArrays = new[] { new UiElementStartAnimation.AnimationTweenArray { animationTweens = new[] {
                new UiElementStartAnimation.AnimationTween { typeTween = SolranorTweenBase.Type.ALPHA, typeTransition = SolranorTweenTransition.Type.EASE_OUT, time = 0.5f, value = new float[0] },
                new UiElementStartAnimation.AnimationTween { typeTween = SolranorTweenBase.Type.SCALE, typeTransition = SolranorTweenTransition.Type.EASE_OUT_ELASTIC, time = 0.6f, value = new float[0] } } } };
        }
        // The Sound button is built with no handler. ButtonSound gets the button and four sprites,
        // on and off, each normal and pressed, and mutePress is then added after the click sound.
        Button sound = button("Sound", menu.gameObject, 6, -3, null);
        ButtonSound soundState = sound.gameObject.AddComponent<ButtonSound>();
        soundState.button = sound;
        soundState.normalTarget = new Sprite("sound_on");
        soundState.normalPressed = new Sprite("sound_on_pressed");
        soundState.muteTarget = new Sprite("sound_off");
        soundState.mutePressed = new Sprite("sound_off_pressed");
        sound.onClick.AddListener(soundState.mutePress);
        // The bottom row sits at y -3, spaced 3 apart from Help at x -6 to Sound at x 6. NoAds
        // goes to the menu controller, and the other three handlers go to the game controller.
        controller.mainMenuObjects = new[] {
            button("Help", menu.gameObject, -6, -3, game.helpDown).gameObject,
            button("Characters", menu.gameObject, -3, -3, game.selectCharcterDown).gameObject,
            button("Challenges", menu.gameObject, 0, -3, game.challengesDown).gameObject,
            button("NoAds", menu.gameObject, 3, -3, controller.noAdsDown).gameObject,
            sound.gameObject };
        return menu;
    }

    static Canvas gameOverMenu(GameController game)
    {
        Canvas menu = canvas("GameOverMenu", false);
        GameObject root = menu.gameObject;
        // The panel is a child of the hidden canvas and carries the panel image and the
        // background-colour component.
        UiGameOverController controller = obj("GameOverPanel", root).AddComponent<UiGameOverController>();
        controller.gameObject.AddComponent<Image>().sprite = new Sprite("panel");
        controller.gameObject.AddComponent<ImageColorBackround>();
        Text score = text("ScoreNow", root, 0, 2.5f);
        score.gameObject.AddComponent<ScoreNowController>();
        Text best = text("Best", root, 0, 1.5f);
        best.gameObject.AddComponent<BestScoreController>();
        Text gems = text("NumGem", root, 0, 0.8f);
        gems.gameObject.AddComponent<NumGemController>();
        Button restart = button("Restart", root, 0, -0.5f, game.restartGame);
        // Score, best, gems and restart each wait 0.3 and fade over 0.3.
        foreach (GameObject shown in new[] { score.gameObject, best.gameObject, gems.gameObject, restart.gameObject })
        {
            UiGameOverElementController element = shown.AddComponent<UiGameOverElementController>();
            element.timeWait = 0.3f;
            element.timeAlpha = 0.3f;
        }
        // Gift, AddGem, RewardVideo and NewCharacter are built hidden at the same spot (0, -2).
        // AddGem has only the click sound.
        controller.giftButton = button("Gift", root, 0, -2, controller.giftDown, false);
        controller.addGemButton = button("AddGem", root, 0, -2, null, false);
        controller.rewardVideoButton = button("RewardVideo", root, 0, -2, controller.rewardVideoDown, false);
        // The lambda calls newCharcterDown with false.
        controller.newCharacterButton = button("NewCharacter", root, 0, -2, () => game.newCharcterDown(false), false);
        // The NewCharacter button pulses to scale 1.1, with a scaleTime of 0.4.
        AlwayScaleController pulse = controller.newCharacterButton.gameObject.AddComponent<AlwayScaleController>();
        pulse.scaleEnd = 1.1f;
        pulse.scaleTime = 0.4f;
        // The two normal buttons sit at x -3 and 3 on that same row, beside the shared centre
        // spot.
        controller.normalGameObjects = new[] {
            button("Facebook", root, -3, -2, controller.facebookDown).gameObject,
            button("Rate", root, 3, -2, controller.rateDown).gameObject };
        // Share, Leaderboard and Achievements are not stored in the controller; they only call its
        // handlers.
        button("Share", root, -4, -3.5f, controller.shareDown);
        button("Leaderboard", root, 0, -3.5f, controller.leadboardDown);
        button("Achievements", root, 4, -3.5f, controller.achieventsDown);
        controller.timeWaitToNewCharaterSound = 0.5f;
        // The controller is given 3 to 6 gem effects using a particle that rises 1.5, and the
        // reward values 3 to 5.
        controller.minEffect = 3;
        controller.maxEffect = 6;
        controller.effectPrefab = fadingParticle("gemEffect", 1.5f);
        controller.minRewardVideo = 3;
        controller.maxRewardVideo = 5;
        controller.facebookUrl = "https://facebook.example/studiogames";
        controller.appstoreUrl = "https://apps.example/app/game";
        controller.googlePlayUrl = "market://details?id=com.example.game";
        return menu;
    }

    static Canvas helpCanvas()
    {
        Canvas help = canvas("Help", false);
        HelpController controller = help.gameObject.AddComponent<HelpController>();
        // The direction hint sits on the right at x 4 and the jump hint on the left at x -4, each
        // text one unit above its image.
        controller.dirImage = image("DirImage", help.gameObject, 4, 0, "help_dir");
        controller.dirText = text("DirText", help.gameObject, 4, 1, "TAP RIGHT TO TURN").gameObject;
        controller.jumpImage = image("JumpImage", help.gameObject, -4, 0, "help_jump");
        controller.jumpText = text("JumpText", help.gameObject, -4, 1, "TAP LEFT TO JUMP").gameObject;
        // Both counts are set to 2.
        controller.numDirDown = 2;
        controller.numJumpDown = 2;
        return help;
    }

    static Canvas challengeCanvas()
    {
        Canvas challenge = canvas("Challenge", false);
        GameObject root = challenge.gameObject;
        // The controller sits on the canvas root itself, and every part below is its child.
        UiChallengeGameOverController controller = root.AddComponent<UiChallengeGameOverController>();
        controller.mainImage = image("ChallengeImage", root, 0, 0, "challenge_panel");
        controller.title = text("ChallengeTitle", root, 0, 2).gameObject;
        controller.detail = text("ChallengeDetail", root, 0, 1).gameObject;
        controller.goalImage = image("GoalImage", root, 0, -1, "challenge_done");
        // The goal image keeps turning with speedRotation 30.
        controller.goalImage.AddComponent<AlwaysRotation>().speedRotation = 30;
        // The new-character text and its root start hidden, as does the play button below.
        controller.newCharacterText = text("NewCharacterText", root, 0, 2, "", false).gameObject;
        controller.newCharacterRoot = obj("NewCharacterRoot", root, 0, 0, false);
        // The new-character sprite starts with a blank name.
        controller.newCharacterSprite = sprite("NewCharacterSprite", controller.newCharacterRoot, 0, 0, "");
        controller.playBytton = button("ChallengePlay", root, 0, -2, controller.playDown, false).gameObject;
        controller.timeWaitBegin = 0.3f;
        controller.timeAlpha = 0.3f;
        controller.timeGoal = 0.5f;
        controller.timeGoalCompleted = 1.5f;
        controller.timeWaitToNewGoal = 0.5f;
        controller.timeGoalNew = 1.5f;
        return challenge;
    }

    static void selectCharacterScene()
    {
        managers();
        GameObject content = obj("ScrollContent");
        SelectCharacterPanel panel = obj("CharacterList").AddComponent<SelectCharacterPanel>();
        // This content object is what the drag command moves sideways.
        panel.mTargetGameObject = (RectTransform)content.transform;
        // Play, Lock, Challenge and Buy share (0, -2). Lock and Challenge have only the click
        // sound.
        panel.playButton = button("Play", null, 0, -2, panel.playDown);
        panel.lockButton = button("Lock", null, 0, -2, null);
        panel.chellengeButton = button("Challenge", null, 0, -2, null);
        // The labels are children of the Challenge and Buy buttons.
        text("ChallengeText", panel.chellengeButton.gameObject, 0, 0);
        panel.buyButton = button("Buy", null, 0, -2, panel.buyDown);
        text("Price", panel.buyButton.gameObject, 0, 0);
        panel.bonusText = text("Bonus", null, 0, -3, "GEMS COME FASTER, TWO AT A TIME");
        button("Restore", null, 6, -4, panel.restoreDown);
        button("Home", null, -6, 4, panel.homeDown);
        panel.scaleBegin = 0.6f;
        panel.deltaCharacterX = 3;
        panel.numRectInUnit = 1;
        panel.colorLockCharacter = new Color(0.2f, 0.2f, 0.2f);
        panel.timeScale = 0.2f;
        panel.yPos = 0.5f;
    }

    static void newCharacterScene()
    {
        managers();
        NewCharacterController controller = obj("NewCharacter").AddComponent<NewCharacterController>();
        // The Character sprite is a child of the controller and starts with a blank name.
        controller.mCharacter = sprite("Character", controller.gameObject, 0, 0, "");
        controller.mTimeWait = 0.3f;
        controller.mTimeAnim = 1;
        controller.mNumCircleAnim = 2;
        text("NewCharacterTitle", null, 0, 3, "NEW CHARACTER");
        button("Home", null, -6, 4, controller.homeDown);
    }

    static void challengesScene()
    {
        managers();
        ChallengesSceneController controller = obj("Challenges").AddComponent<ChallengesSceneController>();
        GameObject root = controller.gameObject;
        controller.numChallengeComplete = text("Done", root, 0, 3);
        controller.detailTitle = text("Title", root, 0, 1.5f);
        controller.detailDetail = text("Detail", root, 0, 0.5f);
        controller.detailValue = text("Value", root, 0, -0.5f);
        controller.detailProgress = image("Progress", root, 0, -1.5f, "progress").GetComponent<Image>();
        // The four detail objects plus the ProgressBack image make five in all. ProgressBack sits
        // at the same spot as Progress.
        controller.allDetatail = new[] { controller.detailTitle.gameObject, controller.detailDetail.gameObject,
            controller.detailValue.gameObject, controller.detailProgress.gameObject, image("ProgressBack", root, 0, -1.5f, "progress_back") };
        button("Home", null, -6, 4, controller.homeDown);
    }
}
