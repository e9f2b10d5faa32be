/*
 * Mirrors the player at a horizontal offset of twice Setting.width times direction, repositioning
 * in LateUpdate after the frame's movement. On game over it removes its particle objects, starts
 * copying rotation and dims its sprite. It flips horizontally whenever the player changes
 * direction. Both events are subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;

public class CopyPosPlayer : MonoBehaviour
{
    public int direction;
    public GameObject target;

    float deltaPosX;
    /// <summary>
    /// Off during play so the copy keeps its own rotation; it is turned on only at game over.
    /// </summary>
    bool copyRotation;
    public GameObject[] particleManagers;

    void Start()
    {
        deltaPosX = Setting.width * direction * 2;
        if (target == null)
            target = transform.parent.gameObject;
        GameDataManager.getInstance().addGameOverEvent(gameOver);
        PlayerController.getInstance().addPlayerChangeDirEvent(playerChangeDir);
        copyRotation = false;
        updatePosition();
    }

    void OnDestroy()
    {
        GameDataManager.getInstance().removeGameOverEvent(gameOver);
        PlayerController.getInstance().removePlayerChangeDirEvent(playerChangeDir);
    }

    void LateUpdate()
    {
        updatePosition();
    }

    void updatePosition()
    {
        transform.position = new Vector3(deltaPosX + target.transform.position.x, target.transform.position.y);
        if (copyRotation)
        {
            transform.rotation = target.transform.rotation;
        }
    }

    void gameOver()
    {
        for (int i = 0; i < particleManagers.Length; i++)
        {
            Destroy(particleManagers[i]);
        }
        copyRotation = true;
        // Uses the player's die colour on all three channels so the copy dims the same way as the
        // player.
        GetComponent<SpriteRenderer>().color = new Color(PlayerController.DIE_SPRITE_COLOR, PlayerController.DIE_SPRITE_COLOR, PlayerController.DIE_SPRITE_COLOR);
    }

    /// <summary>
    /// Any positive dir keeps normal scale; zero or negative mirrors the sprite by flipping x.
    /// </summary>
    void playerChangeDir(int dir)
    {
        if (dir > 0)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else transform.localScale = new Vector3(-1f, 1f, 1f);
    }
}
