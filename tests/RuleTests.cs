/*
 * Checks the rules under the gameplay directly on the game's classes: goal counters, tween timing
 * and easing curves, tween sequences, coin events, how characters open, what game over offers,
 * colour and speed steps, and enemy speed scaling. Goals and curves are tested outside any scene;
 * the other tests first let the game scene open, or play a game, through GameTest's commands.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the gameplay rests on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void GoalKindsCountInOneGameOrInTotal()
    {
        // Each goal sees one game start, one gem, one point and one jump; each kind counts only
        // its own event, so all of them read 1.
        GoalBase[] goals = { new GoalGem(0, 2), new GoalScore(0, 2), new GoalJump(0, 2), new GoalCollectGem(0, 2),
            new GoalCollectScore(0, 2), new GoalCollectJump(0, 2), new GoalCollectGame(0, 2), new GoalScoreWithoutGem(0, 3) };
        foreach (GoalBase goal in goals)
        {
            goal.gameStart();
            goal.gemUp();
            goal.scoreUp();
            goal.jump();
        }
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, goals.Select(g => g.getValue()));
        foreach (GoalBase goal in goals) goal.gameStart();
        // A new game resets the single-game goals to 0, while the Collect goals keep their totals;
        // GoalCollectGame counts games, reaches 2 and is complete at a ratio of 1.
        Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 2, 0 }, goals.Select(g => g.getValue()));
        Assert.True(goals[6].isCompleted());
        Assert.Equal(1f, goals[6].getProcent());
        // Two points, a gem, then one more point leave the value at 2 and the goal unfinished;
        // only after two further points, three in a row since the gem, is it complete.
        GoalBase withoutGem = goals[7];
        withoutGem.scoreUp();
        withoutGem.scoreUp();
        withoutGem.gemUp();
        withoutGem.scoreUp();
        Assert.False(withoutGem.isCompleted());
        Assert.Equal(2, withoutGem.getValue());
        withoutGem.scoreUp();
        withoutGem.scoreUp();
        Assert.True(withoutGem.isCompleted());
    }

    GameObject thing(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    [Fact]
    public void TweensRunForTheirTimeAndEndOnTheirExactValues()
    {
        run("wait 0.8");
        GameObject go = thing("tweened");
        go.transform.position = new Vector3(1, 1);
        SolranorTweenPosition move = new SolranorTweenPosition(go, 0.25f, SolranorTweenTransition.easeOut);
        // Half-way, at 0.125 s, easeOut(0.5) is 0.875, so x is 1 + 2 × 0.875 = 2.75, inside the
        // asserted range.
        move.moveTo(3, 5);
        move.start();
        new SolranorTweenScale(go, 0.25f, 2, 3, SolranorTweenTransition.easeOutElastic).start();
        new SolranorTweenAlpha(go, 0.25f, 0.3f, SolranorTweenTransition.easeIn).start();
        new SolranorTweenRotate(go, 0.25f, 720, SolranorTweenTransition.easeInOut).start();
        run("wait 0.125");
        Assert.InRange(go.transform.position.x, 2.6f, 2.8f);
        Assert.True(move.active);
        // By 0.275 s every 0.25 s tween has ended on its exact target: scale (2, 3) with z left at
        // 1, alpha 0.3, and two full turns of 720° that bring z back to 0.
        run("wait 0.15");
        Assert.False(move.active);
        Assert.Equal(new Vector3(3, 5), go.transform.position);
        Assert.Equal(new Vector3(2, 3, 1), go.transform.localScale);
        Assert.Equal(0.3f, go.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0f, go.transform.eulerAngles.z);
        // A colour tween sets all four channels, alpha included.
        new SolranorTweenColor(go, 0.1f, new Color(0.2f, 0.4f, 0.6f, 0.8f), SolranorTweenTransition.linear).start();
        run("wait 0.2");
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.8f), go.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TransitionsStartAtZeroAndEndAtOne()
    {
        SolranorTweenTransition.TransitionFunction[] all = { SolranorTweenTransition.linear, SolranorTweenTransition.easeIn,
            SolranorTweenTransition.easeOut, SolranorTweenTransition.easeInOut, SolranorTweenTransition.easeOutIn,
            SolranorTweenTransition.easeInElastic, SolranorTweenTransition.easeOutElastic,
            SolranorTweenTransition.easeInBounce, SolranorTweenTransition.easeOutBounce };
        foreach (SolranorTweenTransition.TransitionFunction f in all)
        {
            Assert.Equal(0, f(0), 4);
            Assert.Equal(1, f(1), 4);
        }
        // The values match cubic curves: easeIn gives 0.5³ = 0.125, the first half of easeInOut
        // gives 4 × 0.25³ = 0.0625, and easeOut mirrors easeIn with 1 − 0.5³ = 0.875.
        Assert.Equal(0.125f, SolranorTweenTransition.easeIn(0.5f));
        Assert.Equal(0.0625f, SolranorTweenTransition.easeInOut(0.25f));
        // easeOutBounce first touches 1 at 1/2.75, easeOutElastic overshoots 1 early on, and
        // easeInElastic stays within −1 and 1 at ten points from 0.05 to 0.95.
        Assert.Equal(1, SolranorTweenTransition.easeOutBounce(1 / 2.75f), 4);
        Assert.True(SolranorTweenTransition.easeOutElastic(0.2f) > 1);
        for (float ratio = 0.05f; ratio < 1; ratio += 0.1f) Assert.InRange(SolranorTweenTransition.easeInElastic(ratio), -1, 1);
        // getTransitionFunction maps the Type enum to the same curves.
        Assert.Equal(0.875f, SolranorTweenTransition.getTransitionFunction(SolranorTweenTransition.Type.EASE_OUT)(0.5f));
    }

    [Fact]
    public void CombineRunsItsChildrenInTurnLoopsAndStopsWithItsObjectOnly()
    {
        run("wait 0.8");
        GameObject looped = thing("looped"), other = thing("other");
        // The looping sequence grows to 2 in 0.1 s, holds for 0.1 s and shrinks back in 0.1 s; the
        // other sequence moves to (4, 0) and then to (4, 4).
        SolranorTweenCombine loop = new SolranorTweenCombine(looped, true);
        loop.scaleTo(2, 0.1f, SolranorTweenTransition.linear);
        loop.wait(0.1f);
        loop.scaleTo(1, 0.1f, SolranorTweenTransition.linear);
        loop.start();
        SolranorTweenCombine once = new SolranorTweenCombine(other, false);
        once.moveTo(4, 0, 0.1f, SolranorTweenTransition.linear);
        once.moveTo(4, 4, 0.1f, SolranorTweenTransition.linear);
        bool ended = false;
        once.addEndTweenEvent(() => ended = true);
        once.start();
        // At 0.15 s the loop is in its hold at scale 2, and the other sequence is half-way up its
        // second move.
        run("wait 0.15");
        Assert.Equal(2f, looped.transform.localScale.x);
        Assert.Equal(4f, other.transform.position.x);
        Assert.True(other.transform.position.y < 4);
        // At 0.25 s the one-off sequence has finished and fired its end event.
        run("wait 0.1");
        Assert.True(ended);
        Assert.Equal(new Vector3(4, 4), other.transform.position);
        // At 0.35 s the loop's third step has ended at 1, and 0.05 s later the loop has started
        // over and is growing again.
        run("wait 0.1");
        Assert.Equal(1f, looped.transform.localScale.x);
        run("wait 0.05");
        Assert.True(looped.transform.localScale.x > 1);
        // removeTweens stops only the given object's tweens: the loop freezes and goes inactive,
        // while the restarted one-off sequence runs out to (4, 4).
        once.start();
        SolranorTweenManager.getInstance().removeTweens(looped);
        float scale = looped.transform.localScale.x;
        run("wait 0.3");
        Assert.Equal(scale, looped.transform.localScale.x);
        Assert.False(loop.active);
        Assert.Equal(new Vector3(4, 4), other.transform.position);
        // A loop holding a one-off sequence replays it: at 0.25 s the second pass is heading back
        // to (0, 0), so x is below 4.
        SolranorTweenCombine outer = new SolranorTweenCombine(other, true), inner = new SolranorTweenCombine(other, false);
        inner.moveTo(0, 0, 0.1f, SolranorTweenTransition.linear);
        inner.moveTo(4, 4, 0.1f, SolranorTweenTransition.linear);
        outer.addTween(inner);
        outer.start();
        run("wait 0.25");
        Assert.True(other.transform.position.x < 4);
    }

    [Fact]
    public void CoinUpTellsTheListenersAndAddCoinDoesNot()
    {
        List<int> heard = new List<int>();
        CoinManager.getInstance().addCoinUpEvent(heard.Add);
        // addCoin adds without telling anyone; coinUp adds one and hands the listeners the new
        // total, 5 + 1 = 6, which is still saved after a restart.
        CoinManager.getInstance().addCoin(5);
        CoinManager.getInstance().coinUp();
        Assert.Equal(new[] { 6 }, heard);
        start();
        Assert.Equal(6, CoinManager.getInstance().getCoinNum());
    }

    [Fact]
    public void RandomCharacterIsALockedSimpleOneAndTheOthersOpenTheirOwnWay()
    {
        // With ninja already open, robot (index 2) is the only locked simple character, so a
        // random pick opens it for 100 gems: 130 − 100 = 30.
        PlayerPrefs.SetInt("PlayerSkinController.isSkinOpenedninja", 1);
        run("wait 0.8");
        PlayerSkinController skins = PlayerSkinController.getInstance();
        CoinManager.getInstance().addCoin(130);
        skins.openRandomCharacter(false);
        Assert.Equal(2, skins.getCurrentIndex());
        Assert.Equal(30, CoinManager.getInstance().getCoinNum());
        Assert.False(skins.haveClosed());
        // With none left locked, the call with true changes neither the character nor the gems.
        skins.openRandomCharacter(true);
        Assert.Equal(2, skins.getCurrentIndex());
        Assert.Equal(30, CoinManager.getInstance().getCoinNum());
        // Challenge characters open in turn, knight and then wizard, and the call gives null once
        // none is left.
        Assert.Equal("knight", skins.openChallenge().name);
        Assert.Equal("wizard", skins.openChallenge().name);
        Assert.Null(skins.openChallenge());
        Assert.Equal(1, skins.getChallengeNumber(4));
        Assert.False(skins.isOpen(5));
        // The gold character opens through buyGoldCharacter alone.
        skins.buyGoldCharacter();
        Assert.True(skins.isOpen(5));
        start();
        run("wait 0.8");
        // After a restart the saved current character is 4, not the gold one bought after it.
        Assert.Equal(4, PlayerSkinController.getInstance().getCurrentIndex());
    }

    [Fact]
    public void GameOverOffersTheRewardVideoBeforeTheGiftAndNoCharacterWhenNoneIsLocked()
    {
        // Both offers are due at once: the video is shown, the gift waits with its counter still
        // at 1, and the video counter is reset to a value from 3 to 5.
        PlayerPrefs.SetInt("UiGameOverController.REWARD_VIDEO_NOW", 1);
        PlayerPrefs.SetInt("UiGameOverController.GIFT_NOW", 1);
        play();
        hitPlayer();
        Assert.NotNull(named("RewardVideo"));
        Assert.Null(named("Gift"));
        Assert.Equal(1, PlayerPrefs.GetInt("UiGameOverController.GIFT_NOW", 0));
        Assert.InRange(PlayerPrefs.GetInt("UiGameOverController.REWARD_VIDEO_NOW", 0), 3, 5);
        // With ninja and robot open there is no locked simple character, so even with 100 gems no
        // NewCharacter button appears, and Facebook is shown.
        foreach (string name in new[] { "ninja", "robot" }) PlayerPrefs.SetInt("PlayerSkinController.isSkinOpened" + name, 1);
        PlayerPrefs.SetInt("UiGameOverController.GIFT_NOW", 5);
        CoinManager.getInstance().addCoin(100);
        start();
        play();
        hitPlayer();
        Assert.Null(named("NewCharacter"));
        Assert.NotNull(named("Facebook"));
    }

    [Fact]
    public void ColoursCycleWithoutRepeatAndSpeedStepsStopAtTheLast()
    {
        play();
        ColorBackgroundController colors = find<ColorBackgroundController>();
        // A colour step every 2 points, with speed factors 1, 1.5 and 2: the waits to scores 3, 5
        // and 7 cross three steps, which gives four different colours and the last factor.
        colors.changeIntervalScore = 2;
        colors.enemySpeedProcents = new[] { 1f, 1.5f, 2f };
        List<Color> seen = new List<Color> { colors.backgroundColor };
        run("wait 1");
        for (int i = 0; i < 3; i++)
        {
            run("wait 2");
            seen.Add(colors.backgroundColor);
        }
        Assert.Equal(4, seen.Distinct().Count());
        Assert.Equal(2f, EnemySpeedProcentManager.getInstance().getProcent());
        // By about 9.5 s a further step has brought back a colour already seen, the background
        // shows it, and the factor stays at 2, the last entry.
        run("wait 2.5");
        Assert.Contains(colors.backgroundColor, seen);
        Assert.Equal(colors.backgroundColor, named("Background").GetComponent<SpriteRenderer>().color);
        Assert.Equal(2f, EnemySpeedProcentManager.getInstance().getProcent());
    }

    [Fact]
    public void SpeedFactorRescalesLiveEnemies()
    {
        play();
        Rigidbody2D enemy = UnityEngine.Object.Instantiate(find<GameController>().enemy).GetComponent<Rigidbody2D>();
        run("wait 0.4");
        float speed = enemy.velocity.magnitude;
        // Changing the factor rescales the velocity of an enemy that is already moving, to speed ×
        // 1.5 within three decimals.
        EnemySpeedProcentManager.getInstance().setProcent(1.5f);
        Assert.Equal(speed * 1.5f, enemy.velocity.magnitude, 3);
    }
}
