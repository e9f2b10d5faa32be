/*
 * Draws a copy of a target, by default its parent, offset by one full wrap span so the character
 * shows at the matching spot across the screen edge. It takes the selected skin's sprite and
 * particle prefab, mirrors on the player's direction event, and on game over copies rotation and
 * dims like the player. PlayerController's instance must exist when Start runs.
 */
using UnityEngine;

public class ShadowPlayerController : MonoBehaviour {
	public int direction;
	public GameObject target;
	private float deltaPosX;
	private bool copyRotation;
	public GameObject particleManagers;

	// Use this for initialization
	void Start () {
		// direction 1 puts the copy 17 units right of the target (2 × width 8.5), -1 the same to
		// the left.
		deltaPosX = Setting.width*direction*2;
		if(target==null) {
			target = transform.parent.gameObject;
		}
		GameDataManager.getInstance().addGameOverEvent(gameOver);
		PlayerController.getInstance().addPlayerChangeDirEvent(playerChangeDir);
		GetComponent<SpriteRenderer>().sprite = PlayerSkinController.getInstance().getGameSprite();
		if(PlayerSkinController.getInstance().getParticleManager()!=null) {
			Destroy(particleManagers);
			particleManagers = Instantiate(PlayerSkinController.getInstance().getParticleManager());
			particleManagers.transform.parent = transform;
			particleManagers.transform.localPosition = particleManagers.transform.position;
		}

		copyRotation = false;
		updatePosition();
	}

	void OnDestroy() {
		GameDataManager.getInstance().removeGameOverEvent(gameOver);
		PlayerController.getInstance().removePlayerChangeDirEvent(playerChangeDir);
	}

	// Update is called once per frame
	void LateUpdate () {
		// LateUpdate runs after every Update, so the copy follows the target after that frame's
		// wrap and jump.
		updatePosition();
	}

	void updatePosition() {
		transform.position = new Vector3(deltaPosX+target.transform.position.x, target.transform.position.y);
		if(copyRotation) {
			transform.rotation = target.transform.rotation;
		}
	}

	void gameOver() {
		Destroy(particleManagers);
		// From game over on, the copy also takes the target's rotation, matching the player's
		// death spin.
		copyRotation = true;
		SolranorTweenBase tween = new SolranorTweenBase(gameObject, 0.05f, 1, SolranorTweenTransition.linear);
		tween.addEndTweenEvent(dieEffect);
		tween.start();
	}

	void dieEffect() {
		GetComponent<SpriteRenderer>().color = new Color(PlayerController.DIE_SPRITE_COLOR,PlayerController.DIE_SPRITE_COLOR,PlayerController.DIE_SPRITE_COLOR);
	}

	void playerChangeDir(int dir) {
		if(dir>0) {
			transform.localScale = new Vector3(1,1,1);
		} else {
			transform.localScale = new Vector3(-1,1,1);
		}
	}
}
