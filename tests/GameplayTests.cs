/*
 * Drives the whole game through GameTest's text commands (wait, click, tap, drag) and checks scene
 * objects, saved PlayerPrefs and printed lines, one test per feature. Taps at x 300 and 900 fall
 * on the left and right halves of the 1280-pixel-wide screen; the tests show that the right half
 * turns the player and the left half jumps. Calls to start() in the middle of a test begin a new
 * run on the same saved progress, so what is asserted after them is what survives a restart.
 * PlayerPrefs.SetInt before play puts the game in a chosen saved state, such as a gift that is due
 * or a challenge already reached.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, played through the example's scenes.</summary>
public class GameplayTests : GameTest
{
    [Fact]
    public void StartUpOpensTheGameSceneAfterHalfASecond()
    {
        // The first scene is still loaded at 0.4 s and the game scene (index 1) is loaded by 0.6
        // s, so the switch falls inside that window.
        run("wait 0.4");
        Assert.Equal(0, Application.loadedLevel);
        run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(find<GameController>());
    }

    [Fact]
    public void MainMenuAnimatesInAndPlayOpensTheHelpOnlyTheFirstTime()
    {
        // At 0.55 s the game scene has only just opened, so the logo's fade-in has barely begun;
        // one second later it must be fully opaque.
        run("wait 0.55");
        Assert.Contains("[ads] banner shown", said);
        float alphaAtStart = named("Logo").GetComponent<Image>().color.a;
        run("wait 1");
        Assert.True(alphaAtStart < 0.2f);
        Assert.Equal(1, named("Logo").GetComponent<Image>().color.a);
        // With showHelp never cleared, the first Play leads into the help, and the score text
        // stays empty while the help is up.
        run("click Play", "wait 2");
        Assert.NotNull(named("Help"));
        Assert.Equal("", text("Score"));
        run("wait 0.6");
        Assert.Null(named("MainMenu"));
        // A new run on the same progress: the help has been seen once, so Play now goes straight
        // into a game, and 2.1 s of play at one point per second shows "2".
        start();
        run("wait 0.8");
        // Spawns are switched off by hand because this run does not go through play().
        find<GameController>().timeSpawns = new float[0];
        run("click Play", "wait 2.1");
        Assert.Null(named("Help"));
        Assert.Equal("2", text("Score"));
    }

    [Fact]
    public void HelpTurnsThenJumpsThenStartsTheGame()
    {
        // During the help's turning step the left-half tap leaves the player facing right (scale
        // 1); only the right-half taps turn it.
        run("wait 0.8", "click Play", "tap 300 300");
        Assert.Equal(1f, player.transform.localScale.x);
        run("tap 900 300");
        Assert.Equal(-1f, player.transform.localScale.x);
        // One turn is not enough: the jump step appears only after the player has turned back
        // again.
        Assert.Null(named("JumpText"));
        run("tap 900 300");
        Assert.Equal(1f, player.transform.localScale.x);
        Assert.NotNull(named("JumpText"));
        Assert.Null(named("DirText"));
        run("tap 300 300");
        // Ground level is y -2.25, so a higher y means the left tap made a jump.
        Assert.True(player.transform.position.y > -2.25f);
        // Landing, a second jump and 1.1 s more close the help and start scoring, which has
        // reached 1 by then.
        run("wait 1", "tap 300 300", "wait 1.1");
        Assert.Null(named("Help"));
        Assert.Equal("1", text("Score"));
        // After a restart the Help button reopens the help at its first, turning step.
        start();
        run("wait 0.8", "click Help");
        Assert.NotNull(named("DirText"));
    }

    [Fact]
    public void PlayerRunsWrapsTurnsAndJumpsOnce()
    {
        play();
        // Just inside the right edge; after 0.1 s the player is back near x -8.5 on the left, so
        // the play area wraps.
        player.transform.position = new Vector3(8.4f, -2.25f);
        run("wait 0.1");
        Assert.InRange(player.transform.position.x, -8.5f, -8f);
        // The right shadow sits 17 units to the right of the player, the width of one wrap,
        // matched to three decimals.
        Assert.Equal(player.transform.position.x + 17, named("ShadowRight").transform.position.x, 3);
        run("tap 900 300");
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(-1f, named("ShadowLeft").transform.localScale.x);
        int jumps = Setting.numJump;
        // The second tap comes while the player is still in the air, so only one jump is counted.
        run("tap 300 300", "tap 300 300");
        Assert.Equal(jumps + 1, Setting.numJump);
        Assert.True(Setting.playerIsJump);
        Assert.Contains(Engine.sceneObjects(), go => go.name == "tapParticle" && go.activeInHierarchy);
        run("wait 1");
        // One second is enough to land back on the ground line at y -2.25.
        Assert.Equal(-2.25f, player.transform.position.y);
        GameObject particle = named("backgroundParticle");
        float x = particle.transform.position.x;
        run("wait 0.5");
        Assert.NotEqual(x, particle.transform.position.x);
    }

    [Fact]
    public void EnemiesFadeInFlyBounceAndEndTheGame()
    {
        // With the controller's own spawn times kept, the first enemy appears between 1.95 and
        // 2.05 s after Play.
        play(enemies: true);
        run("wait 1.95");
        Assert.Null(find<EnemyController>());
        run("wait 0.1");
        EnemyController enemy = find<EnemyController>();
        // A new enemy starts partly transparent, and 0.4 s later it is fully opaque and moving at
        // about 3 units per second.
        Assert.True(enemy.mainGameObject.GetComponent<SpriteRenderer>().color.a < 1);
        run("wait 0.4");
        Rigidbody2D body = enemy.GetComponent<Rigidbody2D>();
        Assert.Equal(1, enemy.mainGameObject.GetComponent<SpriteRenderer>().color.a);
        Assert.InRange(body.velocity.magnitude, 2.5f, 3.5f);
        // Placed near the top and moving up, the enemy must be heading down 0.1 s later, with a
        // bounce sound and a hit particle.
        enemy.transform.position = new Vector3(0, 2.5f);
        body.velocity = new Vector2(1, 3);
        run("wait 0.1");
        Assert.True(body.velocity.y < 0);
        Assert.Contains("[sound] enemyChangeDir", said);
        Assert.Contains(Engine.sceneObjects(), go => go.name == "hitParticle" && go.activeInHierarchy);
        // Touching the player ends the game with a hit sound and the game-over menu.
        enemy.transform.position = player.transform.position;
        run("wait 0.1");
        Assert.Contains("[sound] playerHit", said);
        Assert.NotNull(named("GameOverMenu"));
    }

    [Fact]
    public void ScoreCountsIsKeptAsBestAndChangesColoursAndSpeed()
    {
        play();
        Color background = named("Background").GetComponent<SpriteRenderer>().color;
        // At one point per second the score is 9 after 9.1 s, with enemies still at base speed; by
        // 11.1 s the background colour and the speed factor, now 1.15, have both stepped once.
        run("wait 9.1");
        Assert.Equal("9", text("Score"));
        Assert.Equal(1f, EnemySpeedProcentManager.getInstance().getProcent());
        run("wait 2");
        Assert.NotEqual(background, named("Background").GetComponent<SpriteRenderer>().color);
        Assert.Equal(1.15f, EnemySpeedProcentManager.getInstance().getProcent());
        // The first run was never ended, yet the new run's game over shows BEST: 11, so the best
        // score is saved while points are counted and not only at game over.
        start();
        play();
        run("wait 1.1");
        hitPlayer();
        Assert.Equal("BEST: 11", text("Best"));
    }

    [Fact]
    public void GemsAppearAwayFromThePlayerAndCountAcrossRuns()
    {
        play(gems: true);
        // Gems are placed at least 2 units from the player on x or on y.
        run("wait 1.6");
        GameObject gem = named("gem(Clone)");
        Vector3 at = gem.transform.position;
        Assert.True(Mathf.Abs(at.x - Setting.playerX) >= 2 || Mathf.Abs(at.y - Setting.playerY) >= 2);
        // Moving the gem onto the player collects it: the count, the gem text, a sound and a
        // floating text all follow.
        gem.transform.position = player.transform.position;
        run("wait 0.1");
        Assert.Equal(1, CoinManager.getInstance().getCoinNum());
        Assert.Equal("1", text("Gems"));
        Assert.Contains("[sound] gem", said);
        Assert.NotNull(named("coinUpText(Clone)"));
        // 1.6 s later the collected gem has been destroyed (Unity's == null holds for destroyed
        // objects) and a new gem is out.
        run("wait 1.6");
        Assert.True(gem == null);
        Assert.NotNull(named("gem(Clone)"));
        // The gem count survives a restart.
        start();
        run("wait 0.8");
        Assert.Equal(1, CoinManager.getInstance().getCoinNum());
    }

    [Fact]
    public void GoldCharacterBringsGemsFasterTwoAtATime()
    {
        run("wait 0.8");
        // Index 5 is the gold character, as the purchase tests show; here it is chosen directly,
        // without buying it.
        PlayerSkinController.getInstance().setCurrentIndex(5);
        play(gems: true);
        player.transform.position = new Vector3(0, 2);
        run("wait 1.5");
        // The gold character has two gems out by 1.5 s, while the plain one in the test above is
        // checked for its first gem at 1.6 s.
        Assert.Equal(2, Engine.sceneObjects().Count(go => go.name == "gem(Clone)"));
    }

    [Fact]
    public void GameOverShowsTheMenuWithScoreBestAndGems()
    {
        play();
        // 3.1 s of play gives a score of 3.
        run("wait 3.1");
        UnityEngine.Object.Instantiate(find<GameController>().enemy).transform.position = player.transform.position;
        run("wait 0.1");
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Just after the hit the player's body is no longer kinematic, the player is greyed to
        // half brightness and the screen flashes.
        Assert.False(body.isKinematic);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), player.GetComponent<SpriteRenderer>().color);
        Assert.True(named("Blink").GetComponent<Image>().color.a > 0);
        run("wait 1");
        Assert.Null(named("Score"));
        Assert.Equal("3", text("ScoreNow"));
        Assert.Equal("BEST: 3", text("Best"));
        // Gems are shown against 100, the price of a new character in
        // HundredGemsBuyARandomLockedCharacter.
        Assert.Equal(CoinManager.getInstance().getCoinNum() + "/100", text("NumGem"));
        // With no gift or video due and fewer than 100 gems, the Facebook button is the only one
        // of these four that is offered.
        Assert.NotNull(named("Facebook"));
        Assert.Null(named("Gift"));
        Assert.Null(named("RewardVideo"));
        Assert.Null(named("NewCharacter"));
    }

    [Fact]
    public void GiftGivesTwentyGemsThenAFreeCharacter()
    {
        // A counter of 1 makes the gift due at this game over.
        PlayerPrefs.SetInt("UiGameOverController.GIFT_NOW", 1);
        play();
        hitPlayer();
        // The first gift pays 20 gems with a sound, a gem text and an effect.
        run("click Gift");
        Assert.Equal(20, CoinManager.getInstance().getCoinNum());
        Assert.Contains("[sound] gemGift", said);
        Assert.NotNull(named("AddGem"));
        Assert.NotNull(named("gemEffect(Clone)"));
        start();
        PlayerPrefs.SetInt("UiGameOverController.GIFT_NOW", 1);
        play();
        hitPlayer();
        // On the next run the gift opens a random locked character instead: the new-character
        // scene (index 3) loads and the gems stay at 20.
        run("click Gift", "wait 0.6");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(20, CoinManager.getInstance().getCoinNum());
        // Indexes 1 and 2 are the characters a random pick can open, as RuleTests shows.
        Assert.InRange(PlayerSkinController.getInstance().getCurrentIndex(), 1, 2);
    }

    [Fact]
    public void RewardVideoWatchedGivesTwentyGems()
    {
        // With the video due, its button takes the place of the Facebook one.
        PlayerPrefs.SetInt("UiGameOverController.REWARD_VIDEO_NOW", 1);
        play();
        hitPlayer();
        Assert.Null(named("Facebook"));
        // The ad network here always plays the video to its end, so the reward of 20 gems is paid
        // and the button goes away.
        run("click RewardVideo");
        Assert.Contains("[ads] reward video played to its end", said);
        Assert.Equal(20, CoinManager.getInstance().getCoinNum());
        Assert.Null(named("RewardVideo"));
    }

    [Fact]
    public void HundredGemsBuyARandomLockedCharacter()
    {
        CoinManager.getInstance().addCoin(105);
        play();
        hitPlayer();
        run("click NewCharacter", "wait 0.6");
        // 105 gems less the 100-gem price leaves 5, and the new-character scene opens.
        Assert.Equal(5, CoinManager.getInstance().getCoinNum());
        Assert.Equal(3, Application.loadedLevel);
        int current = PlayerSkinController.getInstance().getCurrentIndex();
        Assert.InRange(current, 1, 2);
        Assert.True(PlayerSkinController.getInstance().isOpen(current));
        // The new-character scene shows the menu sprite of the character just opened, and back in
        // the game the player wears its game sprite.
        Assert.Equal(PlayerSkinController.getInstance().getMenuSprite(current), named("Character").GetComponent<SpriteRenderer>().sprite);
        Assert.Contains("[sound] newCharacterScene", said);
        run("click Home", "wait 0.6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(PlayerSkinController.getInstance().getGameSprite(), player.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void RestartReloadsTheGameSceneBehindTheFade()
    {
        play();
        hitPlayer();
        GameController before = find<GameController>();
        run("click Restart", "wait 0.2");
        // Restart darkens the screen first: 0.2 s in, the fade is over half opaque.
        Assert.True(named("FadeImage").GetComponent<Image>().color.a > 0.5f);
        run("wait 0.8");
        // A second later a new GameController exists, so the game scene was loaded again; it shows
        // its main menu and the fade is gone.
        Assert.NotSame(before, find<GameController>());
        Assert.NotNull(named("MainMenu"));
        Assert.Null(named("FadeImage"));
    }

    [Fact]
    public void SelectCharacterShowsEachKindAndPlaysAnOpenOne()
    {
        // Robot is opened through its saved flag so that it can be played below.
        PlayerPrefs.SetInt("PlayerSkinController.isSkinOpenedrobot", 1);
        run("wait 0.8", "click Characters", "wait 0.6");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(named("Play"));
        // Each drag of -3 moves the panel on by one character: -3 shows index 1 (locked), -9 index
        // 3 (a challenge character), -15 index 5 (the gold one, with a price and a bonus), and +9
        // returns to index 2, the robot.
        run("drag -3");
        Assert.NotNull(named("Lock"));
        run("drag -6");
        Assert.Equal("2\nCHALLENGES", text("ChallengeText"));
        run("drag -6");
        Assert.Equal("$0.99", text("Price"));
        Assert.NotNull(named("Bonus"));
        run("drag 9", "click Play", "wait 0.6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("robot_game", player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void UnpaidPurchasesUnlockNothing()
    {
        // -15 reaches the gold character; the store here answers every purchase and every restore
        // as not paid.
        run("wait 0.8", "click NoAds", "click Characters", "wait 0.6", "drag -15", "click Buy", "click Restore");
        Assert.Contains("[store] purchase no_ads: not paid", said);
        Assert.Contains("[store] purchase gold_character: not paid", said);
        Assert.Contains("[store] restore: nothing owned", said);
        Assert.NotNull(named("Buy"));
        Assert.False(PlayerSkinController.getInstance().isOpen(5));
        // Nothing is unlocked, so the gold purchase is never logged, and the banner is shown again
        // on returning home, twice in all.
        Assert.DoesNotContain("SelectCharacterPanel.buyGoldCharacter", said);
        run("click Home", "wait 0.6");
        Assert.Equal(2, count("[ads] banner shown"));
    }

    /// <summary>
    /// A store that reports every purchase as paid and every restore as owning the gold character.
    /// </summary>
    class PaidStore : BillingStore
    {
        public override void purchase(string productId, System.Action<bool> paid) => paid(true);
        public override void restore(System.Action<string[]> owned) => owned(new[] { IapManager.GOLD_CHARACTER });
    }

    [Fact]
    public void PaidPurchasesUnlockTheGoldCharacterAndStopTheBanner()
    {
        BillingStore.current = new PaidStore();
        // A paid no_ads purchase hides the banner at once.
        run("wait 0.8", "click NoAds");
        Assert.Contains("[ads] banner hidden", said);
        run("click Characters", "wait 0.6", "drag -15", "click Restore");
        Assert.True(PlayerSkinController.getInstance().isOpen(5));
        // The gold flag is cleared behind the panel's back; dragging away and back redraws the
        // panel from the saved flag, so Buy shows again.
        PlayerPrefs.SetInt("PlayerSkinController.isSkinOpenedgold", 0);
        run("drag 3", "drag -3");
        Assert.NotNull(named("Buy"));
        run("click Buy");
        Assert.True(PlayerSkinController.getInstance().isOpen(5));
        // Two logs: one from the restore and one from the purchase.
        Assert.Equal(2, count("SelectCharacterPanel.buyGoldCharacter"));
        Assert.NotNull(named("Play"));
        Assert.Null(named("Buy"));
        run("click Home", "wait 0.6");
        // Only the first menu's banner is counted: once no_ads is paid, returning home shows none.
        Assert.Equal(1, count("[ads] banner shown"));
    }

    [Fact]
    public void CompletedChallengeShowsAtGameOverAndUnlocksACharacter()
    {
        // Saved index 1 is the second challenge, shown as CHALLENGE 2; the three jumps below are
        // made for it.
        PlayerPrefs.SetInt("GoalManager.CURRENT_GOAL_INDEX", 1);
        play();
        run("tap 300 300", "wait 1", "tap 300 300", "wait 1");
        // Two jumps, each followed by a second to land, bring the goal's value to 2.
        Assert.Equal(2, GoalManager.getInstance().getValue());
        run("tap 300 300", "wait 1");
        hitPlayer();
        Assert.NotNull(named("Challenge"));
        // At game over the challenge screen comes before the game-over menu.
        Assert.Null(named("GameOverMenu"));
        Assert.Equal("CHALLENGE 2", text("ChallengeTitle"));
        // 3 s later the challenge is complete, the index has moved to 2 and character 3 is open;
        // 1.5 s more and the knight's sprite is shown.
        run("wait 3");
        Assert.Contains("[sound] challengeComplete", said);
        Assert.Equal(2, GoalManager.getInstance().currentIndexGoal());
        Assert.True(PlayerSkinController.getInstance().isOpen(3));
        run("wait 1.5");
        Assert.Equal("knight", named("NewCharacterSprite").GetComponent<SpriteRenderer>().sprite.name);
        // ChallengePlay leads on to the usual game-over menu.
        run("wait 1", "click ChallengePlay", "wait 0.5");
        Assert.NotNull(named("GameOverMenu"));
        start();
        run("wait 0.8");
        // After a restart the challenge at index 2 is the current one.
        Assert.Equal("score 5 points in a single game", GoalManager.getInstance().getName());
    }

    [Fact]
    public void ChallengesSceneShowsTheCurrentChallengeOrNoneLeft()
    {
        // Four challenges done and the fifth at a value of 5 of its 10 jumps give 4/8 and a bar at
        // half scale.
        PlayerPrefs.SetInt("GoalManager.CURRENT_GOAL_INDEX", 4);
        PlayerPrefs.SetInt("GoalManager.CURRENT_GOAL_VALUE", 5);
        run("wait 0.8", "click Challenges", "wait 0.6");
        Assert.Equal("4/8", text("Done"));
        Assert.Equal("CHALLENGE 5", text("Title"));
        Assert.Equal("jump a total of 10 times", text("Detail"));
        Assert.Equal("5", text("Value"));
        Assert.Equal(0.5f, named("Progress").transform.localScale.x);
        // The banner is hidden in this scene (index 4).
        Assert.Contains("[ads] banner hidden", said);
        run("click Home", "wait 0.6");
        Assert.Equal(1, Application.loadedLevel);
        // With all eight done, only the count is shown, with no title and no progress bar.
        PlayerPrefs.SetInt("GoalManager.CURRENT_GOAL_INDEX", 8);
        run("click Challenges", "wait 0.6");
        Assert.Equal("8/8", text("Done"));
        Assert.Null(named("Title"));
        Assert.Null(named("ProgressBack"));
    }

    [Fact]
    public void AchievementsAreReportedOnceAndShown()
    {
        play();
        run("wait 12.1");
        // Score 10 is passed by 12.1 s, and the achievement is reported once, at 100%, although
        // the score goes on rising.
        Assert.Equal(1, count("[games] achievement achievement_score_10: 100%"));
        hitPlayer();
        // The value saved under the achievement's key is the final score, 12.
        Assert.Equal(12, PlayerPrefs.GetInt("achievement_score_10", 0));
        run("wait 1", "click Achievements", "click Leaderboard");
        Assert.Contains("[games] achievements: achievement_score_10 100%", said);
        Assert.Contains("[games] leaderboard: leaderboard_score Player 12", said);
        // Restart reloads the game scene, so play() can start a second game from its main menu.
        run("click Restart");
        play();
        run("wait 5.1");
        hitPlayer();
        run("wait 1", "click Leaderboard");
        // The second game's score of 5 is reported, but the leaderboard still shows the best, 12,
        // so that line appears twice in all.
        Assert.Contains("[games] score 5 reported to leaderboard_score", said);
        Assert.Equal(2, count("[games] leaderboard: leaderboard_score Player 12"));
    }

    [Fact]
    public void ShareSendsAScreenshotWithTheScore()
    {
        play();
        run("wait 2.1");
        hitPlayer();
        // With a score of 2, Share saves image.png in persistentDataPath and prints an Android
        // send intent carrying the score text and the file's address.
        run("wait 1", "click Share", "wait 0.5");
        string path = Application.persistentDataPath + "/image.png";
        Assert.True(File.Exists(path));
        Assert.Contains("[android] startActivity android.content.Intent\n  action: android.intent.action.SEND\n  type: image/*\n"
            + "  android.intent.extra.TEXT: Wow! I Just Scored 2 in", said);
        Assert.Contains("  android.intent.extra.STREAM: android.net.Uri file://" + path, said);
    }

    [Fact]
    public void RateAndFacebookOpenTheirAddresses()
    {
        play();
        hitPlayer();
        run("wait 1", "click Rate", "click Facebook");
        // Rate opens the store page and Facebook opens the studio page; the trailing newline
        // checks that each address is printed whole.
        Assert.Contains("[url] open market://details?id=com.example.game\n", said);
        Assert.Contains("[url] open https://facebook.example/studiogames\n", said);
    }

    [Fact]
    public void MuteSilencesTheSoundsAcrossRuns()
    {
        // Three toggles leave the sound off, and the button sound is heard on only two of the
        // clicks.
        run("wait 0.8", "click Sound", "click Sound", "click Sound");
        Assert.Equal(2, count("[sound] button"));
        Assert.True(SolranorMusicManager.getInstance().isMute());
        Assert.Equal("sound_off", named("Sound").GetComponent<Image>().sprite.name);
        // Mute is kept across a restart: the icon is still off, and neither a Help click nor a
        // turn makes any sound.
        start();
        run("wait 0.8");
        Assert.Equal("sound_off", named("Sound").GetComponent<Image>().sprite.name);
        run("click Help", "tap 900 300");
        Assert.Equal(2, count("[sound] button"));
        Assert.Equal(0, count("[sound] dirChanged"));
    }

    [Fact]
    public void SceneChangesFadeOutAndBackIn()
    {
        // Challenges starts a fade: it is part-way at 0.1 s, the new scene (index 4) is loaded by
        // 0.3 s under a still dark screen, and by 0.6 s the screen is fully clear and the fade
        // object is gone.
        run("wait 0.8", "click Challenges");
        Image fade = named("FadeImage").GetComponent<Image>();
        run("wait 0.1");
        Assert.InRange(fade.color.a, 0.2f, 0.8f);
        run("wait 0.2");
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(fade.color.a > 0.5f);
        run("wait 0.3");
        Assert.Equal(0, fade.color.a);
        Assert.Null(named("Fade"));
        // With the auto-fader's image cleared, the next change to Challenges is expected to land
        // within 0.1 s.
        Engine.sceneObjects().Select(go => go.GetComponent<SolranorAutoFade>()).First(f => f != null).imageFade = null;
        run("click Home", "wait 0.8", "click Challenges", "wait 0.1");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void TouchManagerReportsTouchesAndQuickVerticalSlashes()
    {
        run("wait 0.8");
        SolranorTouchManager touches = find<SolranorTouchManager>();
        string heard = "";
        // Each handler appends to one string, so the order of the events is checked as well as
        // their kind.
        touches.addTouchDownEvent((pos, finger) => heard += "down " + pos + ";");
        touches.addSlashUpEvent(pos => heard += "up;");
        touches.addSlashDownEvent(pos => heard += "slash down;");
        // Sets a single touch for finger 1 and runs exactly one frame.
        void touch(TouchPhase phase, float y)
        {
            Engine.touches = new[] { new Touch { fingerId = 1, position = new Vector2(100, y), phase = phase } };
            Engine.frame();
        }
        // A rise of 50 pixels in one frame is an upward slash.
        touch(TouchPhase.Began, 100);
        touch(TouchPhase.Moved, 150);
        touch(TouchPhase.Ended, 150);
        // This touch creeps 5 pixels, waits 0.2 s and then rises 55, which gives no upward slash;
        // the 30-pixel drop that follows is a downward one.
        touch(TouchPhase.Began, 100);
        touch(TouchPhase.Moved, 105);
        run("wait 0.2");
        touch(TouchPhase.Moved, 160);
        touch(TouchPhase.Moved, 130);
        // Canceled ends the touch, so the next Began reports a fresh touch down.
        touch(TouchPhase.Canceled, 130);
        touch(TouchPhase.Began, 120);
        Assert.Equal("down (100.00, 100.00);up;down (100.00, 100.00);slash down;down (100.00, 120.00);", heard);
    }
}
