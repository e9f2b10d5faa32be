/// <summary>
/// Static game-wide values: the edge x used for wrapping (play area spans -width to width), player
/// state published each frame, enemy and jump counters, the tap-effect rect, gem price, fade times
/// and scene names.
/// </summary>
public class Setting {
	public const float width = 8.5f;
	
	public static bool playerIsJump = false;
	public static int playerDir = 1;
	public static float playerX = 0;
	public static float playerY = 0;
	public static int numEnemy = 0;
	public static UnityEngine.Rect tapEffectRect = new UnityEngine.Rect();
	public static int numJump = 0;
	public static int MAX_GEM = 100;
	
	public static float FADE_OUT = 0.25f;
	public static float FADE_IN = 0.25f;
	public static string SCENE_GAME = "GameScene";
	public static string SCENE_SELECT_CHARACTER = "SelectCharacter";
	public static string SCENE_NEW_CHARACTER = "NewCharacter";
	public static string SCENE_CHALLENGES = "Challenges";
}
