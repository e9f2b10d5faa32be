/*
 * Waits half a second after the scene starts, then loads the game scene from a coroutine.
 */
using UnityEngine;
using System.Collections;

public class EmptySceneController : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(loadGameScene());
    }

    void Update()
    {

    }

    IEnumerator loadGameScene()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(Setting.SCENE_GAME);
    }

}
