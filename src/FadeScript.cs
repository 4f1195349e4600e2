/*
 * Animates a full-screen shutter quad that slides vertically and changes tint to uncover or cover
 * the scene, and plays a sound effect. iFadeState drives Update: in state 0 the shutter first
 * brightens from black to fColorMax, then slides down from the upper bound to the lower one and
 * ends in state 1. In state 2 it slides back up, then darkens and ends in state 1. Update does
 * nothing until bFadeStart is set, which Awake does at once unless LOAD_WAIT is on, in which case
 * FadeInStart must be called. Start creates the shutter object and the audio source that the later
 * steps use.
 */
using UnityEngine;

/* 
スプライトのフェードイン・フェードアウト処理  */
public class FadeScript : gui_control {	

	/// <summary>
	/// The slide covers one full screen height in fCountMax steps, e.g. 30 frames at 60 fps or 15
	/// doubled steps at 30 fps, so about half a second either way.
	/// </summary>
	private const float fCountMax = 30;			// フェードの動きシフトの数
	private const float fColorCountMax = 5.0f;	// フェード時のカラー変化シフト
	private const float fColorMax = 0.5f;		// フェード時のカラー変化の限界数
	private const float fColorMin = 0;			// フェード時のカラー変化の最小数
	/// <summary>
	/// Smallest per-frame tint step, so a ramp keeps moving when its proportional step nears zero.
	/// </summary>
	private const float fColorAddMin = 0.005f;	// フェード時のカラー変化の最小数
	
	private GameObject fade_obj;
	
	private float fPosX;						// 座標位置X　中央
	private float fPosY;						// 座標位置Y　画面外開始
	
	private float fMinPosY;						// 縦移動の最小
	private float fDefPosY;						// 縦移動の最大
	
	/// <summary>
	/// Start reads this, so it must be set before Start runs: any value other than 0 there makes
	/// the shutter start at the lower bound in state 1.
	/// </summary>
	public int iFadeState;						// 0:fade in 1: end  2:fade out
	/// <summary>
	/// Read only in Awake, so only its value when the object wakes decides whether the fade waits
	/// for FadeInStart.
	/// </summary>
	public bool LOAD_WAIT;						// Load終了待ち
	
	bool bFadeStart;
	
	// 開始フェード
	public void FadeOutStart(bool play = true) {
		// Only changes the state; the slide itself runs in Update, which still needs bFadeStart.
		iFadeState = 2;
		if(play) StartSe();
	}	

	// 終了フェード
	public void FadeInStart() {	
		bFadeStart = true;
	}

	public int GetFadeState() {	
		return iFadeState;
	}
	
	public bool IsFadeIn() {
		if (iFadeState == 0) 
		{
			return true;
		}
		return false;	
	}
	
	public bool IsFadeOut() 
	{
		if (iFadeState == 2) 
		{
			return true;
		}
		return false;	
	}
	
	public bool IsFadeEnd() 
	{
		if (iFadeState == 1) 
		{
			return true;
		}
		return false;	
	}
	
	// Use this for initialization
	void Awake () {
		if( LOAD_WAIT == false )
		{ 
			bFadeStart = true;	//開始フラグを最初からたてておく
		}
		else
		{
			bFadeStart = false;	//開始フラグはロード完了待ちのとき　falseから始める
		}
	}
	
	// 初期設定
	void Start () {
		audioSe = gameObject.AddComponent<AudioSource>();
		acSe = Resources.Load( "Audio/SE/menu_ui/hotrod_se02", typeof(AudioClip) ) as AudioClip;
		bFadeinSe = false;
		
		// The shutter travels between these Y bounds, e.g. a 640-pixel-high screen gives 320 and
		// -320.
		fMinPosY = -( Screen.height / 2f );
		fDefPosY = ( Screen.height / 2f );
		
		fPosX = Screen.width / 2f;
		fPosY = fDefPosY;
		CuluGUIMatrix( fPosX, fPosY, fPosZ );
		
		// サイズも設定しとく
		float fHalfW = Screen.width * 0.5f;
		float fHalfH = Screen.height * 0.5f;
		
		CuluGUISize( fHalfW, fHalfH, fPosZ );
		
		// フェードオブジェクトはブラックアウト対策
		Vector3 pos = this.transform.position;
		Quaternion qua = this.transform.rotation;
		
		fade_obj = Instantiate(Resources.Load("Model/fade/ic_fade", typeof( GameObject )), pos, qua) as GameObject;
		
		fade_obj.transform.parent = this.transform;
		fade_obj.transform.localScale = new Vector3(1, 1, 1);
		
		fade_obj.layer = LayerMask.NameToLayer("Fade");
		this.gameObject.layer = LayerMask.NameToLayer("Fade");
		
		fade_obj.renderer.material.SetTexture( "_MainTex", Resources.Load("Model/fade/Texture/fade_shutter", typeof( Texture )) as Texture );
		fade_obj.renderer.material.color = new Color( 1, 1, 1, 1 );
		
		// 初めからフェードされた状態から始まる場合
		if( iFadeState == 0 ) {
			// State 0 starts fully black so that FadeInColorMove ramps up from 0.
			fade_obj.renderer.material.color = new Color( 0, 0, 0, 1 );
		}
		else {
			// Any other starting state puts the shutter at the lower bound with the full tint and
			// marks the fade as finished.
			fade_obj.renderer.material.color = new Color( fColorMax, fColorMax, fColorMax, 1 );
			fPosY = fMinPosY;
			CuluGUIMatrix( fPosX, fPosY, fPosZ );
			
			iFadeState = 1;
		}
		
		// fps 判定
		if( Application.targetFrameRate == 30 )
		{
			// At 30 fps each frame covers twice the time, so per-frame steps are doubled to keep
			// durations equal; the target rate is read only here.
			fps_rate = 2.0f;
		}
		else
		{
			fps_rate = 1.0f;
		}
	}
	
	float fps_rate = 1.0f;
	
	void Update () {
		
		if( bFadeStart == false )
		{
		// シーン開始の準備がまだできていないなら関係なし
			return;
		}
		
		// フェードイン
		if( iFadeState == 0 )
		{
			// The slide starts only once the tint has reached fColorMax, and the sound plays on
			// the first such frame only.
			if( FadeInColorMove() ) // フェード時のカラーの動き
			{
				if(bFadeinSe==false){
					StartSe();
					bFadeinSe = true;
				}
				FadeInMove();	// シェードを時のスライドアクション
			}
		}
		
		// フェードアウト
		else if( iFadeState == 2 )
		{
			// Covering runs in the reverse order: slide to the upper bound first, then darken.
			if( FadeOutMove() )	// シェードを時のスライドアクション
			{
				FadeOutColorMove();			// フェードアウト時のカラーの動き
			}
		}
	}
	
	// シェードインを時
	bool FadeInMove()
	{
		bool bEnd = false;
		
		float fNowMove = (Screen.height / fCountMax)*fps_rate;
		
		fPosY -= fNowMove;
		
		// Reaching the lower bound is what ends the uncovering fade, by setting state 1.
		if( fPosY <= fMinPosY ) {
			fPosY = fMinPosY;
			iFadeState = 1;	// 終了宣言
		}
		
		CuluGUIMatrix( fPosX, fPosY, fPosZ );
		return bEnd;
	}
	
	// シェードを時
	bool FadeOutMove()
	{
		bool bEnd = false;
		
		float fNowMove = (Screen.height / fCountMax)*fps_rate;
		
		fPosY += fNowMove;
		
		if( fPosY >= fDefPosY ) {
			fPosY = fDefPosY;
			bEnd = true;
		}
		
		CuluGUIMatrix( fPosX, fPosY, fPosZ );
		return bEnd;
	}
	
	// フェードインにおいてのカラーチェンジ
	bool FadeInColorMove()
	{
		bool bEnd = false;
		
		Color col = fade_obj.renderer.material.color;
		// The step is a fifth of the current tint, floored at fColorAddMin and scaled by fps_rate;
		// from 0 at 60 fps the steps stay at 0.005 until the tint passes 0.025, then grow with the
		// tint until the clamp at 0.5.
		float NowMove = (col.r / fColorCountMax);
		
		if( NowMove <= fColorAddMin ) {
			NowMove = fColorAddMin;
		}

		NowMove *= fps_rate;
		
		col.r += NowMove;
		col.g += NowMove;
		col.b += NowMove;
		
		if( col.r >= fColorMax ) {
			col.r = fColorMax;
			col.g = fColorMax;
			col.b = fColorMax;
			bEnd = true;
		}
		
		fade_obj.renderer.material.color = col;
		
		return bEnd;
	}
	
	// フェードアウトにおいてのカラーチェンジ
	bool FadeOutColorMove()
	{
		bool bEnd = false;
		
		Color col = fade_obj.renderer.material.color;
		// This mirrors the brightening ramp: the step is a fifth of the distance already darkened,
		// so it starts at the 0.005 floor at 0.5 and speeds up as the tint falls.
		float NowMove = ( fColorMax - col.r ) / fColorCountMax;
		
		if( NowMove <= fColorAddMin ) {
			NowMove = fColorAddMin;
		}
		
		NowMove *= fps_rate;
		
		col.r -= NowMove;
		col.g -= NowMove;
		col.b -= NowMove;
		
		// Once the tint is at or below zero it is set to fColorAddMin rather than 0, and the fade
		// ends in state 1.
		if( col.r <= fColorMin ) {
			col.r = fColorAddMin;
			col.g = fColorAddMin;
			col.b = fColorAddMin;
			iFadeState = 1;	// 終了宣言
		}
		
		fade_obj.renderer.material.color = col;
		
		return bEnd;
	}
	
	AudioClip acSe;
	AudioSource audioSe;
	bool bFadeinSe;		// フェードインシュートの再生フラグ
	void StartSe()
	{
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSe;
		audioSe.loop = false;
	    // SoundData already folds in the master volume; the shutter sound plays at 30% of that.
	    audioSe.volume = SoundData.GetSEVolume() * 0.3f;
	    audioSe.Play();
	}
}
