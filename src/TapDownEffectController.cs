/*
 * Spawns pooled particles where the player taps, only inside a band from the screen bottom up to a
 * ceiling collider. Start converts the screen size into world units for the orthographic camera,
 * builds the band, copies it into Setting.tapEffectRect, and subscribes to game start and game
 * over, which hook and unhook the touch handler.
 */
using UnityEngine;

public class TapDownEffectController : MonoBehaviour {
	public Camera camera;
	public BoxCollider2D celling;
	public GameObject tapEffectParticle;
	public int minParticle;
	public int maxParticle;
	public float clearanceHeight;
	private Vector2 screenByUnits;
	private Rect tapRect;
	// Use this for initialization
	void Start () {
		// calculate screen units
		float screenRatio = (float)Screen.width / (float)Screen.height;
		float screenYFactor = (float)Screen.height / (float)Screen.width;
		// Visible width is aspect × 2 × orthographicSize and height is width × height/width, i.e.
		// 2 × orthographicSize: size 5 on 1080×1920 gives 5.625 × 10.
		this.screenByUnits = new Vector2(screenRatio * camera.orthographicSize*2, 1);
		this.screenByUnits.y = this.screenByUnits.x * screenYFactor;
		// find rect
		tapRect = new Rect(-screenByUnits.x*0.5f, celling.transform.position.y+celling.size.y*celling.transform.localScale.y*0.5f, screenByUnits.x, (celling.transform.position.y+screenByUnits.y*0.5f)*2);
		// Rebuilds the rect to run from the screen bottom to the ceiling's top edge: with screen
		// height 10 and that edge at -3, height is 2 and y becomes -5. Setting gets this rect;
		// only the local one is raised by clearanceHeight.
		tapRect.height = tapRect.y+screenByUnits.y*0.5f;
		tapRect.y -= tapRect.height;
		Setting.tapEffectRect.x = tapRect.x;
		Setting.tapEffectRect.y = tapRect.y;
		Setting.tapEffectRect.width = tapRect.width;
		Setting.tapEffectRect.height = tapRect.height;
		tapRect.height += clearanceHeight;
		GameDataManager.getInstance().addGameOverEvent(gameOver);
		GameDataManager.getInstance().addGameStartEvent(gameStart);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDestroy() {
		SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
		if(touchManager!=null) {
			touchManager.removeTouchDownEvent(touchDown);
		}
		GameDataManager.getInstance().removeGameOverEvent(gameOver);
		GameDataManager.getInstance().removeGameStartEvent(gameStart);
	}
	
	void touchDown(Vector2 pos, int fingerId) {
		// Converts pixels to world units measured from the screen centre, with no camera position
		// added: a tap at (540, 100) with the sizes above lands at (0, about -4.48).
		Vector2 tap = new Vector2(pos.x / Screen.width * screenByUnits.x - screenByUnits.x * 0.5f, pos.y / Screen.height * screenByUnits.y - screenByUnits.y * 0.5f);
		if(tapRect.Contains(tap)) {
			// The +1 makes maxParticle inclusive, since the int Range excludes its upper bound.
			int particleNum = Random.Range(minParticle, maxParticle+1);
			for(int i=0;i<particleNum;i++) {
				GameObject obj = SolranorObjectPool.getInstance().getObjectForType(tapEffectParticle.name, false);
				obj.transform.position = new Vector3(tap.x, tap.y);
				obj.transform.rotation = transform.rotation;
					obj.SetActive(true);
			}
		}
	}

	void gameOver() {
		SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
		if(touchManager!=null) {
			touchManager.removeTouchDownEvent(touchDown);
		}
	}

	void gameStart() {
		SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
		if(touchManager!=null) {
			touchManager.addTouchDownEvent(touchDown);
		}
	}
}
