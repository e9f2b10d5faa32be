/*
 * Drives the player: a constant horizontal run, touch input that reverses or jumps, a
 * hand-computed jump arc, wrap across the side edges and a death tumble. Awake stores a static
 * instance that ShadowPlayerController reaches through getInstance. Start sets the run velocity,
 * records ground height, applies the selected skin and subscribes to game start and game over;
 * touch is hooked only at game start, and game over calls setDie. Every frame the position is
 * written into Setting's static fields, and direction changes and jumps are announced through two
 * events.
 */
using UnityEngine;

public class PlayerController : ScriptOnParent {
	public const float DIE_SPRITE_COLOR = 0.5f;
	/// <summary>
	/// Set in Awake, so getInstance returns the most recently woken player.
	/// </summary>
	private static PlayerController instance = null;
	
	public float speedX;
	public float spedJump;
	public float accelerationJump;
	
	public GameObject runParticle;
	public float timeParticle;
	private float timeParticleNow;

	public float dieAngleMin;
	public float dieAngleMax;
	public float dieSpeed;
	public float dieAngleSpeedMin;
	public float dieAngleSpeedMax;

	public GameObject particleManagers;

	private Rigidbody2D rigidbodyPl;
	private float beginY;
	private float speedJumpNow;
	private bool isJump;
	private bool enable;
	public delegate void PlayerChangeDir(int dir);
	public delegate void PlayerJump();
	/// <summary>
	/// Starting with empty delegates lets the events be raised with no subscribers and no null
	/// check.
	/// </summary>
	private event PlayerChangeDir playerChangeDirListeners = delegate {
	};
	private event PlayerJump playerJumpListeners = delegate {
	};
	
	public static PlayerController getInstance() {
		return instance;
	}
	void Awake() {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		enable = true;
		rigidbodyPl = GetComponent<Rigidbody2D>();
		// Only horizontal motion comes from velocity; the jump moves the transform directly in
		// Update.
		rigidbodyPl.velocity = new Vector3(speedX, 0);
		// Ground height: a jump ends when the computed y falls below it.
		beginY = rigidbodyPl.transform.position.y;
		speedJumpNow = 0;
		isJump = false;
		Setting.playerDir = 1;
		Setting.playerIsJump = false;
		GetComponent<SpriteRenderer>().sprite = PlayerSkinController.getInstance().getGameSprite();
		if(PlayerSkinController.getInstance().getParticleManager()!=null) {
			Destroy(particleManagers);
			// Instantiate without a position places the object at the prefab's stored position,
			// and copying that into localPosition keeps it as an offset from the player.
			particleManagers = Instantiate(PlayerSkinController.getInstance().getParticleManager());
			particleManagers.transform.parent = transform;
			particleManagers.transform.localPosition = particleManagers.transform.position;
		}

		GameDataManager.getInstance().addGameOverEvent(gameOver);
		GameDataManager.getInstance().addGameStartEvent(gameStart);
	}
	
	// Update is called once per frame
	void Update () {
		if(enable) {
			if(rigidbodyPl.transform.position.x>Setting.width) {
				rigidbodyPl.transform.position = new Vector3(-Setting.width+(rigidbodyPl.transform.position.x-Setting.width), rigidbodyPl.transform.position.y);
			} else if(rigidbodyPl.transform.position.x<-Setting.width) {
				rigidbodyPl.transform.position = new Vector3(Setting.width+(Setting.width+rigidbodyPl.transform.position.x), rigidbodyPl.transform.position.y);
			}
			timeParticleNow += Time.deltaTime;
			// Integrates the jump by hand: speed starts at spedJump and changes by
			// accelerationJump per second, so a jump can only end if accelerationJump is negative.
			// With 10 and -40 the peak is 1.25 units at 0.25 s, and landing comes at 0.5 s,
			// snapped to beginY.
			if(isJump) {
				speedJumpNow += accelerationJump*Time.deltaTime;
				float posY = rigidbodyPl.transform.position.y+speedJumpNow*Time.deltaTime;
				if(posY<beginY) {
					isJump = false;
					Setting.playerIsJump = false;
					posY = beginY;
				}
				rigidbodyPl.transform.position = new Vector3(rigidbodyPl.transform.position.x, posY); 
			}
			// Published each frame; GameController reads these to keep coins away from the player.
			Setting.playerX = rigidbodyPl.transform.position.x;
			Setting.playerY = rigidbodyPl.transform.position.y;
		} else {
			if(rigidbodyPl.transform.position.x>Setting.width) {
				rigidbodyPl.transform.position = new Vector3(-Setting.width+(rigidbodyPl.transform.position.x-Setting.width), rigidbodyPl.transform.position.y);
			} else if(rigidbodyPl.transform.position.x<-Setting.width) {
				rigidbodyPl.transform.position = new Vector3(Setting.width+(Setting.width+rigidbodyPl.transform.position.x), rigidbodyPl.transform.position.y);
			}
			Setting.playerX = rigidbodyPl.transform.position.x;
			Setting.playerY = rigidbodyPl.transform.position.y;
		}
	}
	
	void OnDestroy() {
		SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
		if(touchManager!=null) {
			touchManager.removeTouchDownEvent(touchDown);
		}
		GameDataManager.getInstance().removeGameOverEvent(gameOver);
		GameDataManager.getInstance().removeGameStartEvent(gameStart);
	}
	
	public void addPlayerChangeDirEvent(PlayerChangeDir playerChangeDirListener) {
		playerChangeDirListeners += playerChangeDirListener;
	}
	
	public void removePlayerChangeDirEvent(PlayerChangeDir playerChangeDirListener) {
		playerChangeDirListeners -= playerChangeDirListener;
	}
	
	public void addPlayerJumpEvent(PlayerJump playerJumpListener) {
		playerJumpListeners += playerJumpListener;
	}
	
	public void removePlayerJumpEvent(PlayerJump playerJumpListener) {
		playerJumpListeners -= playerJumpListener;
	}

	/// <summary>
	/// Runs once. The x part of the launch is negated by the facing scale, so a right-facing player
	/// with a 60° angle moves at (-0.5, 0.87) times dieSpeed, backwards, and the spin takes the
	/// same sign. Clearing isKinematic hands the body to physics, and after a 0.05 s tween the
	/// sprite is dimmed to half brightness.
	/// </summary>
	void setDie() {
		if(!enable) {
			return;
		}
		enable = false;
		float angle = Mathf.Deg2Rad*Random.Range(dieAngleMin,dieAngleMax);
		rigidbodyPl.velocity = new Vector2(-Mathf.Cos(angle)*rigidbodyPl.transform.localScale.x, Mathf.Sin(angle))*dieSpeed;
		rigidbodyPl.angularVelocity = -Random.Range(dieAngleSpeedMin,dieAngleSpeedMax)*rigidbodyPl.transform.localScale.x;
		rigidbodyPl.isKinematic = false;
		Destroy(particleManagers);
		SolranorTweenBase tween = new SolranorTweenBase(gameObject, 0.05f, 1, SolranorTweenTransition.linear);
		tween.addEndTweenEvent(dieEffect);
		tween.start();
		SolranorMusicManager.getInstance().play("playerHit");
	}

	void dieEffect() {
		GetComponent<SpriteRenderer>().color = new Color(DIE_SPRITE_COLOR,DIE_SPRITE_COLOR,DIE_SPRITE_COLOR);
	}

	public void touchDown(Vector2 pos, int fingerId) {
		if(!enable) {
			return;
		}
		// Right half of the screen reverses; left half jumps, only when not already jumping.
		if(pos.x>Screen.width*0.5f) {
			// speedX is flipped in place, so its sign is the facing; the scale mirrors the sprite
			// and listeners receive +1 or -1.
			speedX = -speedX;
			rigidbodyPl.velocity = new Vector3(speedX, 0);
			if(speedX>0) {
				transform.localScale = new Vector3(1,1,1);
				Setting.playerDir = 1;
				playerChangeDirListeners(1);
			} else {
				transform.localScale = new Vector3(-1,1,1);
				Setting.playerDir = -1;
				playerChangeDirListeners(-1);
			}
			SolranorMusicManager.getInstance().play("dirChanged");
		} else {
			if(!isJump) {
				Setting.numJump++;
				isJump = true;
				Setting.playerIsJump = true;
				speedJumpNow = spedJump;
				playerJumpListeners();
				SolranorMusicManager.getInstance().play("jump");
			}
		}
	}
	
	void gameOver() {
		setDie();
	}
	
	/// <summary>
	/// Touch is hooked only at game start; after death, enable blocks input until OnDestroy unhooks
	/// it.
	/// </summary>
	void gameStart() {
		SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
		if(touchManager!=null) {
			touchManager.addTouchDownEvent(touchDown);
		}
	}
}
