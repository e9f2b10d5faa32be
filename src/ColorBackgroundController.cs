/*
 * Picks background and wall colour pairs and steps the enemy speed as the score grows. Awake
 * registers with ScoreManager, applies a random pair at once and sets the first speed percentage.
 * Each time the score reaches a multiple of changeIntervalScore, an unused pair is chosen,
 * broadcast to colour listeners and tweened in, and the next speed step is applied. Index i pairs
 * backroundColors[i] with wallColors[i], so wallColors needs at least as many entries as
 * backroundColors.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ColorBackgroundController : MonoBehaviour
{
    private static ColorBackgroundController instance;

    public Color wallColor;
    public Color backgroundColor;
    public GameObject background;
    public GameObject wallUp;
    public GameObject wallDown;

    public Color[] backroundColors;
    public Color[] wallColors;

    public float timeTweenColor;
    public int changeIntervalScore;

    /// <summary>
    /// Indexes of colour pairs not yet shown in the current cycle; refilled when empty, so each
    /// pair is used once per cycle.
    /// </summary>
    List<int> currentColors;

    public float[] enemySpeedProcents;
    int currentSpeed;

    /// <summary>
    /// Starts with an empty delegate so invoking it needs no null check when nobody has subscribed.
    /// </summary>
    event ColorUpdateListener colorUpdateListeners = delegate { };
    public delegate void ColorUpdateListener(Color wallColor, Color backgroundColor, float timeUpdate);

    public static ColorBackgroundController getInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;

        initIndexColors();

        ScoreManager.getInstance().addSetScoreEvent(setScore);
        // Random.Range with int arguments excludes the upper bound, so index is always a valid
        // position in currentColors.
        int index = UnityEngine.Random.Range(0, currentColors.Count);
        wallColor = wallColors[currentColors[index]];
        backgroundColor = backroundColors[currentColors[index]];
        colorUpdateListeners(wallColor, backgroundColor, timeTweenColor);
        background.GetComponent<SpriteRenderer>().color = backroundColors[currentColors[index]];
        wallUp.GetComponent<SpriteRenderer>().color = wallColors[currentColors[index]];
        wallDown.GetComponent<SpriteRenderer>().color = wallColors[currentColors[index]];
        // Removing the used index keeps it from being picked again until the list is refilled.
        currentColors.RemoveAt(index);

        currentSpeed = 0;
        EnemySpeedProcentManager.getInstance().setProcent(enemySpeedProcents[currentSpeed]);
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        ScoreManager.getInstance().removeSetScoreEvent(setScore);
    }

    public void addColorUpdateEvent(ColorUpdateListener colorUpdateListener)
    {
        colorUpdateListeners += colorUpdateListener;
    }

    public void removeColorUpdateEvent(ColorUpdateListener colorUpdateListener)
    {
        colorUpdateListeners -= colorUpdateListener;
    }

    void setScore(int score)
    {
        // Score 0 also passes this test, and with an interval of 10, scores 10, 20 and so on do;
        // an interval of 0 makes the integer modulo throw.
        if (score % changeIntervalScore == 0)
        {
            if (currentColors.Count == 0)
                initIndexColors();
            int index = UnityEngine.Random.Range(0, currentColors.Count);
            wallColor = wallColors[currentColors[index]];
            backgroundColor = backroundColors[currentColors[index]];
            colorUpdateListeners(wallColor, backgroundColor, timeTweenColor);
            SolranorTweenColor tween;
            tween = new SolranorTweenColor(background, timeTweenColor, backroundColors[currentColors[index]],new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            tween.start();
            tween = new SolranorTweenColor(wallUp, timeTweenColor, wallColors[currentColors[index]],new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            tween.start();
            tween = new SolranorTweenColor(wallDown, timeTweenColor, wallColors[currentColors[index]],new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            tween.start();
            currentColors.RemoveAt(index);

            currentSpeed++;
            // Past the last percentage, later intervals still change colours but keep the final
            // speed.
            if (currentSpeed < enemySpeedProcents.Length)
                EnemySpeedProcentManager.getInstance().setProcent(enemySpeedProcents[currentSpeed]);
        }
    }

    /// <summary>
    /// Callers reach this only when the list is null or empty, so no index is added twice.
    /// </summary>
    void initIndexColors()
    {
        if (currentColors == null)
            currentColors = new List<int>();
        for (int i = 0; i < backroundColors.Length; i++)
            currentColors.Add(i);
    }
}
