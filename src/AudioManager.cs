/*
 * Plays background music chosen at random from a playlist of track names through one lazily
 * created AudioSource. Play and Stop mostly record a wanted state, and Update moves a state
 * machine through stopped, loading, playing and fadingOut. Tracks come by name from the clip array
 * of a scene object called "Music" when it exists; otherwise, except on iPhone, they are streamed
 * with WWW and Update waits for them to load. stateTime restarts at 0 on each transition and times
 * the fade-out.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

	// 音频管理类
	private static AudioManager _instance;

    private AudioSource source;
    /// <summary>
    /// Kept so the previous download can be disposed before a new one starts, and so the playing
    /// branch can tell a finished stream from one still downloading.
    /// </summary>
    private WWW sourceWWW;
    public enum PlayState
    {
        stopped,
        loading,
        playing,
        fadingOut
    };
    /// <summary>
    /// curState is what the machine is doing and wantedState is what callers asked for; a track is
    /// only started when curState is stopped and wantedState is playing.
    /// </summary>
    public PlayState curState = PlayState.stopped;
    public PlayState wantedState = PlayState.stopped;
    public float stateTime = 0;
    public string playing;
    /// <summary>
    /// Seconds the fade-out lasts; Update waits 0.2 s beyond this before stopping the source.
    /// </summary>
    public const float fadeTime = 3f;
    public List<string> playList = new List<string>();
	
	public static AudioManager Instance
	{
		get
		{
			// Unity's bool test on an Object is also false for a destroyed object, so a destroyed
			// manager is rebuilt here; parenting below needs Camera.main to exist.
			if (!_instance)
			{
                Debug.Log("Creating AudioManager object");

                GameObject gameObject = new GameObject("AudioManager");
				_instance = gameObject.AddComponent<AudioManager>();

                _instance.source = gameObject.AddComponent<AudioSource>();
                _instance.source.loop = false;
                _instance.source.volume = 1f;
                _instance.source.spatialBlend = 0f;
                _instance.source.playOnAwake = false;

                gameObject.transform.parent = Camera.main.gameObject.transform;

                _instance.Init();


			}
			
			return _instance;
		}
	}

	public void OnApplicationQuit ()
	{
		_instance = null;
	}

	void Awake ()
	{
		// AddComponent in Instance runs this at once, before the object is parented under the
		// camera, so it is still a root object when marked to survive scene loads.
		DontDestroyOnLoad(gameObject);
	}

	void Init ()
	{
        Debug.Log("AudioManager Init()");
        curState = PlayState.loading;

        // The music switch and volume of the options (SaveGameSetting).
        SaveGameSetting.DispatchChangeSoundSetting();
    }
    
    public void AddSongToPlayList(string url)
    {
        playList.Add(url);
    }
    
    public void ClearPlayList()
    {
        playList.Clear();
    }
	
	/// <summary>
	/// Only records the request; Update starts a track once curState is stopped and the playlist is
	/// not empty.
	/// </summary>
	public void Play()
    {
        wantedState = PlayState.playing;
    }
    
	/// <summary>
	/// Clears the playlist and detaches from the camera; a playing track is faded and later stopped
	/// by Update, a track already fading is left alone, and any other state stops at once.
	/// </summary>
	public void Stop()
    {
		transform.parent = null;
        playList.Clear();
        wantedState = PlayState.stopped;
        if (curState == PlayState.playing)
        {
            curState = PlayState.fadingOut;
            stateTime = 0;
            sTween.audioTo(gameObject, fadeTime, 0f, 0f);
        }
        else if (curState != PlayState.fadingOut)
        {
            source.Stop();
            curState = PlayState.stopped;
            playing = "";
        }
    }
    
    public void Play(string url)
    {
        // Stop has already cleared the list; if the old track is fading, the new one starts only
        // after the fade ends, because tracks are only picked from stopped.
        Stop();
        playList.Clear();
        playList.Add(url);
        Play();
    }
    
	public void Update()
    {
        Update(Time.deltaTime);
    }

    public void Update(float deltaTime)
    {
        stateTime += deltaTime;
        if(curState == PlayState.stopped && wantedState == PlayState.playing)
        {
            if (playList.Count > 0)
            {
                // The int overload excludes the upper bound, so with 3 entries trackIdx is 0, 1 or
                // 2; the same track can repeat.
                int trackIdx = Random.Range(0, playList.Count);
                
                GameObject mObj = GameObject.Find("Music");
                if (mObj)
                {
                    Music music = mObj.GetComponent<Music>();
                    if (music)
                    {
                        for (int i = 0; i < music.music.Length; i++)
                        {
                            if (music.music[i].name == playList[trackIdx])
                            {
                                // With the listener muted no clip is set, yet the state still
                                // becomes playing; with no download in flight the playing branch
                                // sees the idle source and returns to stopped.
                                if (AudioListener.volume > 0)
                                {
                                    source.clip = music.music[i];
                                    DontDestroyOnLoad(source.clip);
                                    SaveGameSetting.DispatchChangeSoundSetting();
                                    source.Play();
                                }
                                curState = PlayState.playing;
                                stateTime = 0;
                                break;
                            }
                        }
                    }
                }
                else if (Application.platform != RuntimePlatform.IPhonePlayer)
                {
                    if (AudioListener.volume > 0)
                    {
                        if (sourceWWW != null)
                        {
                            sourceWWW.Dispose();
                        }
                        sourceWWW = new WWW("http://music.game-host.example/music/" + playList[trackIdx] + ".ogg");
                        source.clip = sourceWWW.GetAudioClip();
                        DontDestroyOnLoad(source.clip);
                    }
                    curState = PlayState.loading;
                    stateTime = 0;
                }
                
                // If no clip name matched, curState stays stopped and the next frame picks again
                // at random.
                playing = playList[trackIdx];
            }
        }
        else if (curState == PlayState.loading)
        {
            // the way to determine if it's loaded
            if (!source.isPlaying && source.clip != null && source.clip.loadState == AudioDataLoadState.Loaded)
            {
                // The sound settings are applied again just before the loaded clip starts.
                SaveGameSetting.DispatchChangeSoundSetting();
                source.Play();
                curState = PlayState.playing;
                stateTime = 0;
            }
        }
        else if (curState == PlayState.playing)
        {
            // playback is over
            if (!source.isPlaying)
            {
                // A streamed clip can report not playing while its download is incomplete, so the
                // track only counts as over once progress reaches 1.
                if (sourceWWW != null && sourceWWW.progress >= 1f)
                {
                    Debug.Log("AudioManager stopping, www progress is " + sourceWWW.progress);
                    // wantedState is still playing, so the next frame picks another random track,
                    // which keeps the playlist going.
                    curState = PlayState.stopped;
                }
                else if(sourceWWW == null)
                {
                    curState = PlayState.stopped;
                }
            }
        }
        else if (curState == PlayState.fadingOut)
        {
            if (stateTime >= fadeTime + 0.2f)
            {
                source.Stop();
                curState = PlayState.stopped;
                playing = "";
            }
        }
	}

    /// <summary>
    /// Mutes or unmutes all audio through the global listener volume; reading Instance creates the
    /// manager if it does not exist yet.
    /// </summary>
    public static void SetSound(bool isSoundOn)
    {
        if (Instance.source != null)
        {
            if (isSoundOn)
            {
                AudioListener.volume = 1f;
            }
            else
            {
                AudioListener.volume = 0f;
            }
        }
    }

}
