/*
 * Fills the challenges screen from GoalManager when the scene starts and hides the ad banner. It
 * shows the current goal index over the total, and if a goal is active, its number, name, value
 * and progress bar; otherwise it destroys the detail objects. The home button fades back to the
 * game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengesSceneController : MonoBehaviour
{
    public Text numChallengeComplete;
    public Text detailTitle;
    public Text detailDetail;
    public Text detailValue;
    public Image detailProgress;
    public GameObject[] allDetatail;

    void Start()
    {
        numChallengeComplete.text = string.Empty + GoalManager.getInstance().currentIndexGoal() + "/" + GoalManager.getInstance().numAllGolas();
        if (GoalManager.getInstance().isGoal())
        {
            // Adds one to the index for display, so index 0 shows as CHALLENGE 1.
            detailTitle.text = "CHALLENGE " + (GoalManager.getInstance().currentIndexGoal()+1);
            detailDetail.text = GoalManager.getInstance().getName();
            detailValue.text = string.Empty + GoalManager.getInstance().getValue();
            // The progress bar is drawn by scaling x with getProcent, so 0.5 gives half the full
            // width.
            detailProgress.rectTransform.localScale = new Vector3(GoalManager.getInstance().getProcent(), 1, 1);
        }
        else {
            for (int i = 0; i < allDetatail.Length; i++)
                Destroy(allDetatail[i]);
        }
			
		AdsManager.getInstance().hideBanner();
    }

    void Update()
    {
    }

    public void homeDown()
    {
		SolranorAutoFade.LoadLevel(Setting.SCENE_GAME,Setting.FADE_OUT,Setting.FADE_IN,Color.white);
    }
}
