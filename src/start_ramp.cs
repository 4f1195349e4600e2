/*
 * Animates the race start signal as a GUI quad. It slides up, settles, steps through three atlas
 * frames with sound effects, then starts the player and CPU cars and times the reaction until
 * RtEnd is called. Update advances iState only after the fade ends and cRaceData.IsPauseStart()
 * returns true. It moves through states 0, 1, 10, 11, 12, 14, 15 and 16, and fHeight is pushed to
 * the GUI matrix each frame. GetStartState and IsRampStart let other code read the state machine's
 * progress and the measured reaction time.
 */
using UnityEngine;

public class start_ramp : anim_gui_ctrl {
    float fWidth;
    float fHeight;
    float fWidthHalfSize;
    float fHeightHalfSize;
    float fStartHeight;
    float fCount;
    int iState;
    /// <summary>
    /// Frame waits: index 0 is used in state 10, index 1 in state 11, and index 3 in state 14.
    /// </summary>
    float[] fRampCount = { 40f , 40f , 40f , 30f  };
    GameObject mPlayer , mCpu;
    GameObject RampObj;
    AudioClip mAudioRamp , mAudioStart;
    AudioSource audioSe;
    FadeScript FadeCom;

    float fScScale = 1.0f;

    // Use this for initialization
    void Start () {
        mAudioRamp = Resources.Load("Audio/SE/race_ui/hotrod_se09",typeof(AudioClip))as AudioClip;
        mAudioStart = Resources.Load("Audio/SE/race_ui/hotrod_se10",typeof(AudioClip))as AudioClip;
        audioSe = this.gameObject.AddComponent<AudioSource>();

        fScScale = AspectScript.GetWindowScale();
        //　始めの参照倍率サイズ
        fWidthHalfSize = 192f * fScScale * 0.5f;
        fHeightHalfSize = 384f * fScScale * 0.5f;
        // The quad starts one full height below zero. With a scale of 1 that is -384.
        fStartHeight = -fHeightHalfSize * 2f;
        fWidth = Screen.width - 256f * fScScale;
        fHeight = fStartHeight;
        //　合わせて微調整して真ん中に配置
        fWidth -= fWidthHalfSize;
        fCount = 0;
        iState = 0;
        CuluGUIMatrix(fWidth, fHeight, fPosZ);
        CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);
        mPlayer = GameObject.Find("CarPlayer");
        mCpu = GameObject.Find("CarCPU");
        FadeCom = (FadeScript)GameObject.Find("fade").GetComponent("FadeScript");

        // オブジェクトの初期配置.
        gameObject.layer = LayerMask.NameToLayer("GUI");

        Vector3 pos = transform.position;
        Quaternion rot = transform.rotation;
        RampObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade" , typeof(GameObject)) , pos , rot);
        RampObj.transform.parent = transform;
        RampObj.transform.localScale = new Vector3(1f , 1f , 1f);
        RampObj.layer = gameObject.layer;
        RampObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race",typeof(Material))as Material;

        AnimInit(  0, 256,128 , 256 , 1024 , 1024 , 4 ,4 , 10 , RampObj );

        fRtTime = 0f;
        bRtStart = false;
        bRtEnd = false;
    }

    public void	StartSeRamp( AudioClip SeClip )
    {
        audioSe.clip = SeClip;
        audioSe.loop = false;
        audioSe.volume = SoundData.GetSEVolume();

        audioSe.Play();
    }

    private float fRtTime;
    private bool bRtStart;
    private bool bRtEnd;
    public int GetStartState()
    {
        // Up to state 10 this returns -1, and states 11 and 12 return SPIN. From state 14 on, a
        // reaction under 0.2 s returns WILY. Any slower reaction returns 1 and stores the time,
        // capped at 9.9999 once it reaches 10 s.
        if( iState <= 10 ) {
            cRaceData.SetNowRtTime( -1f );
            return -1;
        } else if( iState < 13 ) {
            cRaceData.SetNowRtTime( -1f );
            return (int)E_STARTSTATE.SPIN;
        } else {
            if( fRtTime < 0.2f ) {
                cRaceData.SetNowRtTime( fRtTime );
                return (int)E_STARTSTATE.WILY;
            } else {
                if( fRtTime >= 10f ) {
                    cRaceData.SetNowRtTime( 9.9999f );
                } else {
                    cRaceData.SetNowRtTime( fRtTime );
                }
                return 1;
            }
        }
    }

    // Update is called once per frame
    float fps_rate = 1.0f;
    void Update () {
        fps_rate = SystemData.GetFpsRate();

        // These early returns freeze the whole state machine, including the reaction timer.
        if ( FadeCom.IsFadeEnd() == false ) {
            return;
        }

        // ポーズされていますかー？
        if( cRaceData.IsPauseStart() == false ) {
            return;
        }
        // はじめのところ　真ん中まで移動させる。
        if( iState == 0 ) {
            float fMaxPos = fHeightHalfSize * 1.5f;
            float fGapCount = fMaxPos - fStartHeight;
            // This covers the full distance in about 80 frame units. With a scale of 1 the travel
            // is 288 - (-384) = 672, so each step is 8.4.
            fHeight += ( fGapCount / 80 ) * fps_rate;
            if( fHeight >= fMaxPos ) {
                fHeight = fMaxPos;
                iState = 1;
            }
        } else if( iState == 1 ) {
            //　ここから合わせるために微妙に移動させる
            float fMaxPos = fHeightHalfSize * 1.2f;
            float  fGapCount = fMaxPos - fHeight;
            // fHeight starts above the new target, so the gap is negative and shrinks by a tenth
            // each frame. With a scale of 1 the target is 230.4, and the first gap is -57.6,
            // giving a step of -5.76. The snap below happens once the gap is within 0.5.
            fHeight += ( fGapCount / 10 ) * fps_rate;

            if( fGapCount > -0.5f ) {
                fHeight = fMaxPos;

                iState = 10;
                SetAnimCount( 1 );
                culcAnimUV();
                StartSeRamp(mAudioRamp);
            }
        } else if( iState == 10 ) {
            //　３カウントまでアニメーション待つ。
            fCount += Time.deltaTime * 60f;
            if( fCount > fRampCount[0] ) {
                fCount = 0f;
                iState = 11;
                SetAnimCount( 2 );
                culcAnimUV();
                StartSeRamp(mAudioRamp);
            }
        } else if( iState == 11 ) {
            //　GO到達まで待つ
            fCount += Time.deltaTime * 60f;
            if( fCount > fRampCount[1] ) {
                fCount = 0f;
                iState = 12;
                SetAnimCount( 3 );
                culcAnimUV();
                StartSeRamp(mAudioStart);
            }
        } else if( iState == 12 ) {
            //　ここからレース開始意図を伝える。
            cRaceData.SetRaceStartFlag( true );

            PlayerScript cPlayerScript = mPlayer.GetComponent( "PlayerScript" ) as PlayerScript;
            cPlayerScript.PlayerStart();
            CPUBehaviour cCpuStart = mCpu.GetComponent( "CPUBehaviour" ) as CPUBehaviour;
            cCpuStart.Game_Start();
            // This jumps straight to state 14. Setting bRtStart makes fRtTime begin accumulating
            // below.
            iState = 14 ; // スタート準備状態へ
            bRtStart = true;
        } else if( iState == 14 ) {
            // fCount was reset when leaving state 11, so this waits 30 fps_rate units from zero.
            fCount += 1 * fps_rate;
            if( fCount > fRampCount[3] ) {
                fCount = 0f;
                iState = 15;
            }
        } else if( iState == 15 ) {
            float fMaxPos = -(fHeightHalfSize * 2f);
            // Each frame moves down a tenth of the full height, with no clamp. The quad keeps
            // sliding until RtEnd has also been called.
            fHeight += ( fMaxPos / 10 ) * fps_rate;
            if( fHeight < fMaxPos && bRtEnd == true ) {
                // Deactivating the object stops Update, so fRtTime stops accumulating as well.
                gameObject.active = false;
                iState = 16;
            }
        }

        if( bRtStart == true ) {
            fRtTime += Time.deltaTime;
        }

        CuluGUIMatrix(fWidth , fHeight , fPosZ);
    }

    public void RtEnd() {
        bRtEnd = true;
    }

    public bool IsRampStart() {
        // This becomes true from the state that sends the race start onward.
        if( iState >= 12 ) {
            return true;
        } else {
            return false;
        }
    }
}
