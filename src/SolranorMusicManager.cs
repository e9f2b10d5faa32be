/*
 * Plays named sound clips through SolranorMusicManagerBase behind a mute flag saved in
 * PlayerPrefs. Awake registers the inspector's clips and sound volume with that base and reloads
 * the mute flag. play forwards a clip name only while sound is not muted.
 */
using UnityEngine;

public class SolranorMusicManager : MonoBehaviour
{
    private const string MUTE = "SolranorMusicManager.mute";

    [System.Serializable]
    public class SoundData
    {
        [SerializeField]
        public string name;
        [SerializeField]
        public AudioClip clip;
    }

    public float soundVolume;
    public float musicVolume;

    public SoundData[] sounds;
    private bool mMute;

    private static SolranorMusicManager sInstance = null;

    public static SolranorMusicManager getInstance()
    {
        return sInstance;
    }

    void Awake()
    {
        sInstance = this;
        SolranorMusicManagerBase.getInstance().initSoundData(sounds, gameObject, soundVolume);
        // Stored as 1 for muted and 0 otherwise; sound is unmuted by default.
        mMute = PlayerPrefs.GetInt(MUTE, 0) == 1;
    }

    public bool isMute()
    {
        return mMute;
    }

    public void setMute(bool value)
    {
        mMute = value;
        PlayerPrefs.SetInt(MUTE, mMute ? 1 : 0);
    }

    public void playButton()
    {
        play("button");
    }

    public void play(string name)
    {
        // Muting only blocks new play calls.
        if (mMute)
        {
            return;
        }
        SolranorMusicManagerBase.getInstance().play(name);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
