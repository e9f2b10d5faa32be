/*
 * Animates a collectible coin. On spawn it fades in and moves up by deltaY and back through a
 * tween chain. When the player touches it, it counts the pickup, spawns floating text and plays a
 * sound. It then fades and scales out and destroys itself when the fade ends.
 */
using UnityEngine;

public class CoinController : MonoBehaviour
{
    public GameObject coinUpText;

    public float coinUpY;

    public float deltaY;
    public float speedY;

    public float timeAlphaBegin;
    public float timeAlphaEnd;

    public float scaleEnd;

    bool work;

    void Start()
    {
        work=true;

        SolranorTweenCombine tweenMove = new SolranorTweenCombine(gameObject, true);
        // Each leg lasts deltaY / speedY seconds; for example, deltaY 0.5 and speedY 1 give 0.5 s
        // up and 0.5 s down.
        tweenMove.moveTo(transform.position.x, transform.position.y + deltaY, deltaY / speedY, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
        tweenMove.moveTo(transform.position.x, transform.position.y, deltaY / speedY, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
        tweenMove.start();

        // Starts fully transparent so that the alpha tween to 1 over timeAlphaBegin reads as a
        // fade-in.
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);

        SolranorTweenAlpha tweenAlpha = new SolranorTweenAlpha(gameObject, timeAlphaBegin, 1, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
        tweenAlpha.start();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && work)
        {
            // Cleared first so that further trigger contacts during the fade-out cannot count the
            // coin twice.
            work = false;
            // Stops the movement and fade-in tweens so they do not fight the exit tweens started
            // below.
            SolranorTweenManager.getInstance().removeTweens(gameObject);

            CoinManager.getInstance().coinUp();

            SolranorTweenAlpha tweenAlpha = new SolranorTweenAlpha(gameObject, timeAlphaEnd, 0, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            tweenAlpha.addEndTweenEvent(endAlphaEnd);
            tweenAlpha.start();
            SolranorTweenScale tweenScale = new SolranorTweenScale(gameObject, timeAlphaEnd, scaleEnd, scaleEnd, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            tweenScale.start();
            Instantiate(coinUpText, new Vector3(transform.position.x,transform.position.y+coinUpY), transform.rotation);

            SolranorMusicManager.getInstance().play("gem");
        }
    }

    /// <summary>
    /// Runs when the exit fade finishes; the tweens are removed before Destroy so none still
    /// targets the destroyed object.
    /// </summary>
    void endAlphaEnd() {
        SolranorTweenManager.getInstance().removeTweens(gameObject);
        Destroy(gameObject);
    }
}
