/**
 * MySound.cs
 * 
 * 各シーンの効果音＆BGM制御のクラス。
 * GameObjectに配置(BGM＆効果音用のオブジェクト)して、
 * スクリプトを以下のように書き加える事でシーン切り換え時にオブジェクト消去を防ぐ。
 * 
 * void Awake ()
 * { 
 *   DontDestroyOnLoad(this);
 * }
 */
using UnityEngine;

/// <summary>
/// Plays background music on the AudioSource already on this object and effects on three
/// AudioSources it adds in Start; every effect method returns without sound when isPlaySE is false.
/// Both on/off flags are loaded from and saved to PlayerPrefs. Monster finds this component through
/// the GameObject name mySound.
/// </summary>
public class MySound : MonoBehaviour {
	/// <summary>
	/// Set after the lever sound plays and cleared only by resetSELever, so repeated playSELever
	/// calls sound once until a reset.
	/// </summary>
	private bool muteLeverFlag = false;

	/// <summary>
	/// Start overwrites both flags from PlayerPrefs, so values set in the Inspector are replaced
	/// when the object starts.
	/// </summary>
	public bool isPlayBGM = true;
	public bool isPlaySE = true;

	/// <summary>
	/// BGM
	/// </summary>
	public AudioClip bgm1;

	/// <summary>
	/// SE
	/// </summary>
	private AudioSource seAudioSource;
	/// <summary>
	/// A source of its own so the random pitch set in playSEBall does not carry over to sounds on
	/// seAudioSource.
	/// </summary>
	private AudioSource seBallAudioSource;
	public AudioClip se_ball;
	public AudioClip se_btn_common;
	public AudioClip se_next_tube;
	public AudioClip se_hakusyu;
	public AudioClip se_stageclear;
	public AudioClip se_fireworks;
	public AudioClip se_getscore;
	public AudioClip se_jump;
	public AudioClip se_mypin;
	public AudioClip se_lever;

	/// <summary>
	/// Likewise separate so the random pitch from playSETube stays on this source only.
	/// </summary>
	private AudioSource seTubeAudioSource;
	public AudioClip se_tube;

	public AudioClip se_gimmick_b;
    public AudioClip se_gimmick_c;
    public AudioClip se_gimmick_d;
    public AudioClip se_gimmick_e;
    public AudioClip se_gimmick_f;
    public AudioClip se_gimmick_g;
    public AudioClip se_gimmick_h;
    public AudioClip se_gimmick_n;
    public AudioClip se_gimmick_k;
    public AudioClip se_gimmick_m;
    public AudioClip se_gimmick_o;
    public AudioClip se_gimmick_p;
    public AudioClip se_gimmick_q;
    public AudioClip se_gimmick_r;
    public AudioClip se_gimmick_s;
    public AudioClip se_gimmick_v;

    /// <summary>
    /// Letter voices; Monster plays one per collision, chosen by its object name.
    /// </summary>
    public AudioClip se_voice_a;
    public AudioClip se_voice_b;
    public AudioClip se_voice_c;
    public AudioClip se_voice_d;
    public AudioClip se_voice_e;
    public AudioClip se_voice_f;
    public AudioClip se_voice_g;
    public AudioClip se_voice_h;
    public AudioClip se_voice_i;
    public AudioClip se_voice_j;
    public AudioClip se_voice_k;
    public AudioClip se_voice_l;
    public AudioClip se_voice_m;
    public AudioClip se_voice_n;
    public AudioClip se_voice_o;
    public AudioClip se_voice_p;
    public AudioClip se_voice_q;
    public AudioClip se_voice_r;
    public AudioClip se_voice_s;
    public AudioClip se_voice_t;
    public AudioClip se_voice_u;
    public AudioClip se_voice_v;
    public AudioClip se_voice_w;
    public AudioClip se_voice_x;
    public AudioClip se_voice_y;
    public AudioClip se_voice_z;

    /// <summary>
    /// A pending delayed BGM start: playBGM1 sets these, Update counts the timer down and plays
    /// once it drops below zero, and stopBGM cancels it.
    /// </summary>
    private bool playBGM1Wait = false;
    private float playBGM1WaitTimer = 0f;
    
    /// <summary>
    /// Awake
    /// 
    /// スクリプトのインスタンスがロードされたときに
    /// シーンが変わっても自身が破棄されないようにする
    /// 
    /// </summary>
    void Awake ()
	{ 
	  // Passing the component keeps its GameObject, with all its AudioSources, alive across scene
	  // loads.
	  DontDestroyOnLoad(this);
    }

  /// <summary>
  /// Use this for initialization
  /// </summary>
  void Start() {
        // A missing key reads as 1, so music is on at first launch; any positive saved value means
        // on, and setIsPlayBGM only ever stores 1 or 0.
        int playerPrefsSound = PlayerPrefs.GetInt(Define.prefKeySound, 1);

        if (playerPrefsSound > 0)
        {
            isPlayBGM = true;
        }
        else
        {
            isPlayBGM = false;
        }
        // Runs after the flag is loaded, so a saved off setting skips the music; it works on the
        // object's own AudioSource because the effect sources are added only further down.
        playBGM1();


        // Same rule as the BGM key: missing reads as 1, positive means on.
        int playerPrefsSE = PlayerPrefs.GetInt(Define.prefKeySE, 1);

        if (playerPrefsSE > 0)
        {
            isPlaySE = true;
        }
        else
        {
            isPlaySE = false;
        }        
        
        // The effect methods play through these three sources, which exist only once Start has
        // run.
        seAudioSource = gameObject.AddComponent<AudioSource>();
        // spatialBlend 0 makes each source fully 2D, so its volume does not depend on where the
        // listener is.
        seAudioSource.spatialBlend = 0;
        seBallAudioSource = gameObject.AddComponent<AudioSource>();
        seBallAudioSource.spatialBlend = 0;

        seTubeAudioSource = gameObject.AddComponent<AudioSource>();
        seTubeAudioSource.spatialBlend = 0;
    }

  /// <summary>
  /// Update is called once per frame
  /// </summary>
  void Update()
  {
      // With the 0.5 s timer at 60 frames per second about 0.0167 s is removed each frame, so
      // playback starts after roughly 31 frames, once the timer goes below zero rather than on
      // reaching it.
      if (playBGM1Wait)
      {
          if (playBGM1WaitTimer < 0f)
          {
              playBGM1Wait = false;
              // Same source that playBGM1 configured, since both use GetComponent<AudioSource>().
              GetComponent<AudioSource>().Play();
          }
          else
          {
              playBGM1WaitTimer -= Time.deltaTime;
          }
      }

  }


    /// <summary>
    /// Only stores and saves the flag; music already playing is neither stopped nor started here,
    /// and the flag only matters the next time playBGM1 runs.
    /// </summary>
    public void setIsPlayBGM(bool setValue)
    {
        isPlayBGM = setValue;
        //保存
        if (isPlayBGM){
            PlayerPrefs.SetInt(Define.prefKeySound, 1);
            PlayerPrefs.Save();
        }else{
            PlayerPrefs.SetInt(Define.prefKeySound, 0);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Stores and saves the effect flag that every effect method checks before playing.
    /// </summary>
    public void setIsPlaySE(bool setValue)
    {
        isPlaySE = setValue;
        //保存
        if (isPlaySE){
            PlayerPrefs.SetInt(Define.prefKeySE, 1);
            PlayerPrefs.Save();
        }else{
            PlayerPrefs.SetInt(Define.prefKeySE, 0);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Sets the clip to loop and asks Update to start it 0.5 s later; calling again before then
    /// restarts the wait. Does nothing while isPlayBGM is false.
    /// </summary>
    public void playBGM1(){
		if (!isPlayBGM) {
			return;
		}

        GetComponent<AudioSource>().clip = bgm1;
  	    GetComponent<AudioSource>().loop = true;
        
        //0.5秒後に再生
        playBGM1Wait = true;
        playBGM1WaitTimer = 0.5f;
    }
    /// <summary>
    /// BGM Stop, including a start that playBGM1 left pending
    /// </summary>
    public void stopBGM(){
        // Clearing the wait flag keeps Update from starting the music after this stop.
        playBGM1Wait = false;
   	    GetComponent<AudioSource>().Stop();
    }

    public void playSEBall()
    {
        if (!isPlaySE)
        {
            return;
        }
        // Random.Range on floats can return any value from 1 to 1.4, so each ball sound plays at
        // normal pitch or somewhat higher.
        seBallAudioSource.pitch = Random.Range(1f, 1.4f);
        seBallAudioSource.PlayOneShot(se_ball);
    }

    /// <summary>
    /// Common Button SE
    /// </summary>
    public void playSEBtnCommon(){
		if (!isPlaySE) {
			return;
		}

        // PlayOneShot lets effects overlap on the shared source instead of cutting off one
        // another.
        seAudioSource.PlayOneShot(se_btn_common);
    }

    /// <summary>
    ///  Next Tube SE
    ///  
    /// </summary>
    public void playSENextTube()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_next_tube);
    }

    public void playSEHakusyu()
    {
        if (!isPlaySE)
        {
            return;
        }
        seAudioSource.PlayOneShot(se_hakusyu);
    }

    public void playSEStageClear()
    {
        if (!isPlaySE)
        {
            return;
        }
        seAudioSource.PlayOneShot(se_stageclear);
    }

    public void playSEFireworks()
    {
        if (!isPlaySE)
        {
            return;
        }
        seAudioSource.PlayOneShot(se_fireworks);
    }

    public void playSEGetScore()
    {
        if (!isPlaySE)
        {
            return;
        }
        seAudioSource.PlayOneShot(se_getscore);
    }

    public void playSEJump()
    {
        if (!isPlaySE)
        {
            return;
        }
        seAudioSource.PlayOneShot(se_jump);
    }
    public void playSEMypin()
    {
        if (!isPlaySE)
        {
            return;
        }
        seAudioSource.PlayOneShot(se_mypin);
    }
    public void playSETube()
    {
        if (!isPlaySE)
        {
            return;
        }
        // Pitch spans 0.6 to 1.4, so the tube sound can play lower or higher than normal.
        seTubeAudioSource.pitch = Random.Range(0.6f, 1.4f);
        seTubeAudioSource.PlayOneShot(se_tube);
    }
    public void playSELever()
    {
        if (!isPlaySE)
        {
            return;
        }
        // The flag is set only when the sound plays, so a call while effects are off leaves the
        // lever ready to sound later.
        if (!muteLeverFlag){
          seAudioSource.PlayOneShot(se_lever);
          muteLeverFlag = true;
        }
    }
    /// <summary>
    /// Re-arms playSELever for one more sound.
    /// </summary>
    public void resetSELever() {
      muteLeverFlag = false;
    }

    /// <summary>
    /// Each gimmick method plays its own clip on the shared effect source with the same on/off
    /// check.
    /// </summary>
    public void playSEGimmickB()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_b);
    }

    public void playSEGimmickC()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_c);
    }


    public void playSEGimmickD()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_d);
    }

    public void playSEGimmickE()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_e);
    }

    public void playSEGimmickF()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_f);
    }

    public void playSEGimmickG()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_g);
    }

    public void playSEGimmickH()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_h);
    }

    public void playSEGimmickN()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_n);
    }

    public void playSEGimmickK()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_k);
    }

    public void playSEGimmickM()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_m);
    }

    public void playSEGimmickO()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_o);
    }

    public void playSEGimmickP()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_p);
    }
    public void playSEGimmickQ()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_q);
    }
    public void playSEGimmickR()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_r);
    }
    public void playSEGimmickS()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_s);
    }
    public void playSEGimmickV()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_gimmick_v);
    }




    /// <summary>
    /// The voice methods for A to Z follow one pattern; Monster picks one by its object name.
    /// </summary>
    public void playSEVoiceA()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_a);
    }
    public void playSEVoiceB()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_b);
    }
    public void playSEVoiceC()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_c);
    }
    public void playSEVoiceD()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_d);
    }
    public void playSEVoiceE()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_e);
    }
    public void playSEVoiceF()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_f);
    }
    public void playSEVoiceG()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_g);
    }

    public void playSEVoiceH()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_h);
    }

    public void playSEVoiceI()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_i);
    } 
    public void playSEVoiceJ()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_j);
    }

    public void playSEVoiceK()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_k);
    }
    public void playSEVoiceL()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_l);
    }
    public void playSEVoiceM()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_m);
    }
    public void playSEVoiceN()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_n);
    }
    public void playSEVoiceO()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_o);
    }

    public void playSEVoiceP()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_p);
    }
    public void playSEVoiceQ()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_q);
    }
    public void playSEVoiceR()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_r);
    }

    public void playSEVoiceS()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_s);
    }
    public void playSEVoiceT()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_t);
    }
    public void playSEVoiceU()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_u);
    }

    public void playSEVoiceV()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_v);
    }
    public void playSEVoiceW()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_w);
    }
    public void playSEVoiceX()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_x);
    }

    public void playSEVoiceY()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_y);
    }
    /// <summary>
    /// Monster also calls this for any object name outside Monster_A to Monster_Y.
    /// </summary>
    public void playSEVoiceZ()
    {
        if (!isPlaySE)
        {
            return;
        }

        seAudioSource.PlayOneShot(se_voice_z);
    }

    /// <summary>
    /// Changes only the BGM source; effects on the three added sources keep their volume.
    /// </summary>
    public void muteVolume()
    {
        GetComponent<AudioSource>().volume = 0;
    }
    public void resumeVolume()
    {
        // Always sets 0.7, not whatever volume the source had before muteVolume.
        GetComponent<AudioSource>().volume = 0.7f;
    }
}
