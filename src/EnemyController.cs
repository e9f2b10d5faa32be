/*
 * Moves one enemy: it fades in, flies off at a random angle below horizontal, wraps across the
 * side edges, bounces off walls and ends the game on touching the player. Start fades the sprite
 * alpha from 0 to 1 over 0.3 s, and only the tween's end calls initSpeed to give it velocity. Its
 * speed is scaled by a percentage that EnemySpeedProcentManager pushes through updateSpeedProcent,
 * subscribed in Start and removed in OnDestroy. Hits on child colliders arrive through
 * onChildTriggerEnter.
 */
using UnityEngine;

public class EnemyController : ScriptOnParent {
	public GameObject mainGameObject;
	public GameObject particleEnemyHit;
	public float particleDeltaY;
	public int particleMin;
	public int particleMax;
	public float speedMax;
	public float speedMin;
	public float angleSpawnMin;
	public float angleSpawnMax;
	private Rigidbody2D rigidbodyOb;
	private float speed;
	float mLastSound = -1;
	// Use this for initialization
	void Start () {
		rigidbodyOb = GetComponent<Rigidbody2D>();
		// Speed stays 0 until the fade-in ends, and updateSpeedProcent ignores changes while it is
		// 0, so the enemy is still while fading.
		speed = 0;
		mainGameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		SolranorTweenAlpha tween = new SolranorTweenAlpha(mainGameObject, 0.3f, 1, SolranorTweenTransition.linear);
		tween.addEndTweenEvent(initSpeed);
		tween.start();
		EnemySpeedProcentManager.getInstance().addUpdateSpeedEvent(updateSpeedProcent);
	}
	
	// Update is called once per frame
	void Update () {
		// Wraps across the side edges and keeps the overshoot: with width 8.5, x = 8.7 becomes
		// -8.3 and x = -8.7 becomes 8.3.
		if(rigidbodyOb.transform.position.x>Setting.width) {
			rigidbodyOb.transform.position = new Vector3(-Setting.width+(rigidbodyOb.transform.position.x-Setting.width), rigidbodyOb.transform.position.y);
		} else if(rigidbodyOb.transform.position.x<-Setting.width) {
			rigidbodyOb.transform.position = new Vector3(Setting.width+(Setting.width+rigidbodyOb.transform.position.x), rigidbodyOb.transform.position.y);
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		onChildTriggerEnter(this.gameObject, other);
	}
	void OnDestroy() {
		EnemySpeedProcentManager.getInstance().removeUpdateSpeedEvent(updateSpeedProcent);
	}
	public void initSpeed() {
		float angle = 0;
		// Subtracting 90 degrees makes 0 point straight down; even enemy counts take the range
		// right of down, odd counts the mirrored range left of it. With spawn angles 20 to 40, an
		// even count gives -70° to -50°, so cos is positive and sin negative: right and down.
		if (Setting.numEnemy%2==0) {
			angle = Mathf.Deg2Rad * (Random.Range(angleSpawnMin,angleSpawnMax)-90);
		} else {
			angle = Mathf.Deg2Rad * (Random.Range(-angleSpawnMax,-angleSpawnMin)-90);
		}
		Vector2 velocity = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
		// Fetched again so this method does not depend on Start having stored it.
		rigidbodyOb = GetComponent<Rigidbody2D>();
		speed = Random.Range(speedMin,speedMax);
		float procent = EnemySpeedProcentManager.getInstance().getProcent();
		velocity *= speed*procent;
		rigidbodyOb.velocity = velocity;
	}
	public override void onChildTriggerEnter(GameObject childGameObject, Collider2D other) {
		if(other.CompareTag("wall")) {
			// Hits while the touching child is more than 1 unit past either edge are ignored.
			if(childGameObject.transform.position.x<-Setting.width-1||childGameObject.transform.position.x>Setting.width+1) {
				return;
			}
			// One bounce sound per 0.1 s at most; mLastSound starts at -1, so the first hit always
			// plays.
			if(Time.time-mLastSound>0.1f) {
				mLastSound = Time.time;
				SolranorMusicManager.getInstance().play("enemyChangeDir");
			}
			// The int Range excludes its upper bound, so the +1 makes particleMax inclusive: 2 and
			// 4 give 2, 3 or 4.
			int particleNum = Random.Range(particleMin, particleMax+1);
			// Above y = 0 the vertical speed is forced negative with Abs rather than flipped, so a
			// repeated trigger cannot turn the enemy back into the wall; particles appear
			// particleDeltaY below it, and below the centre the mirror case applies.
			if(rigidbodyOb.transform.position.y>0) {
				rigidbodyOb.velocity = new Vector3(rigidbodyOb.velocity.x, -Mathf.Abs(rigidbodyOb.velocity.y));
				if(Mathf.Abs(childGameObject.transform.position.x)<Setting.width+1) {
					for(int i=0;i<particleNum;i++) {
						GameObject obj = SolranorObjectPool.getInstance().getObjectForType(particleEnemyHit.name, false);
						obj.transform.position = new Vector3 (childGameObject.transform.position.x,transform.position.y-particleDeltaY);
							obj.SetActive(true);
					}
				}
			} else {
				rigidbodyOb.velocity = new Vector3(rigidbodyOb.velocity.x, Mathf.Abs(rigidbodyOb.velocity.y));
				if(Mathf.Abs(childGameObject.transform.position.x)<Setting.width+1) {
					for(int i=0;i<particleNum;i++) {
						GameObject obj = SolranorObjectPool.getInstance().getObjectForType(particleEnemyHit.name, false);
						obj.transform.position = new Vector3 (childGameObject.transform.position.x,transform.position.y+particleDeltaY);
						obj.SetActive(true);
					}
				}
			}
		} else if(other.CompareTag("Player")) {
			GameDataManager.getInstance().setGameOver();
		}
	}
	/// <summary>
	/// Keeps the current direction and sets the magnitude to speed times the new percentage, e.g.
	/// speed 3 and 1.5 give 4.5.
	/// </summary>
	public void updateSpeedProcent(float procent) {
		if(speed>0) {
			Vector3 velocity = rigidbodyOb.velocity.normalized;
			rigidbodyOb.velocity = new Vector3(velocity.x*speed*procent, velocity.y*speed*procent);
		}
	}
}
