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

        SolranorTweenCombine a = new SolranorTweenCombine(gameObject, true);
        // Each leg of the bob takes deltaY / speedY seconds. For example, 0.5 / 1 gives 0.5 s up
        // and 0.5 s back. speedY must not be zero.
        a.moveTo(transform.position.x, transform.position.y + deltaY, deltaY / speedY, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
        a.moveTo(transform.position.x, transform.position.y, deltaY / speedY, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
        a.start();

        // The coin starts fully transparent so the tween below can fade it in over timeAlphaBegin.
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);

        SolranorTweenAlpha b = new SolranorTweenAlpha(gameObject, timeAlphaBegin, 1, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
        b.start();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && work)
        {
            // Clearing work first means a second trigger, such as from a mirrored copy, cannot
            // count the coin twice.
            work = false;
            // Stops the bob and fade-in so they do not fight the collect tweens.
            SolranorTweenManager.getInstance().removeTweens(gameObject);

            CoinManager.getInstance().coinUp();

            SolranorTweenAlpha a = new SolranorTweenAlpha(gameObject, timeAlphaEnd, 0, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            a.addEndTweenEvent(endAlphaEnd);
            a.start();
            SolranorTweenScale c = new SolranorTweenScale(gameObject, timeAlphaEnd, scaleEnd, scaleEnd, new SolranorTweenTransition.TransitionFunction(SolranorTweenTransition.linear));
            c.start();
            Instantiate(coinUpText, new Vector3(transform.position.x,transform.position.y+coinUpY), transform.rotation);

            SolranorMusicManager.getInstance().play("gem");
        }
    }

    /// <summary>
    /// The coin is destroyed only once the fade-out has finished.
    /// </summary>
    void endAlphaEnd() {
        SolranorTweenManager.getInstance().removeTweens(gameObject);
        Destroy(gameObject);
    }
}
