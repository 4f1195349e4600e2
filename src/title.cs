/*
 * Shows the title image as a centred quad and fades it by writing a grey level into its material
 * colour every update. iState drives it: -1 waits at black, 1 fades in to half brightness, 2 and 3
 * flash to full and back, 10 holds, 100 fades out to black, and 1000 is finished. camera_title
 * calls FadeStart, polls IsStart and IsFadeEnd, calls EndFadeStart on input and waits for IsEnd.
 */
using UnityEngine;

//-----------
// タイトル表示
//-----------
public class title : gui_control {
	//-------------
	// 輝度定数
	//-------------
	private const float	fColorMax		= 1.0f;		//		輝度最大値
	private const float	fColorDef		= 0.5f;		//		輝度標準値
	private const float	fColorAdd		= 0.01f;	//		輝度加算値(標準)
	private const float	fLightAdd		= 0.1f;		//		輝度加算値(点灯)

	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float	fTextureSize	= 1024.0f;

	//-------------
	// オブジェクター
	//-------------
	private GameObject	obj;

	//-------------
	// GUIパラメータ
	//-------------
	private	GuiPosition		pos;

	//-------------
	// 状態 
	//-------------
	int 			iState;
	
	//---------------
	// SE
	//---------------
	private AudioClip	acSe;
	private AudioSource	audioSe;

	//-----------
	// fps時間比率
	//-----------
	private	float		fps_rate = 1.0f;

	//-------------
	// 輝度
	//-------------
	private float		fColor = 1.0f;


	//-----------
	// スタート時
	//-----------
	private void	Start()
	{
		//------------
		// セーブ情報 ロード
		//------------
		SaveSystemData.LoadSystemSaveData();
		
		//----------
		// データ読込
		//----------
		audioSe = gameObject.AddComponent<AudioSource>();
		acSe = Resources.Load( "Audio/SE/menu_ui/hotrod_se01", typeof( AudioClip ) ) as AudioClip;
		
		//---------------
		// GUIスケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();

		//-------------
		// マテリアル作成
		//-------------
		Material mat_title  = (Material)Resources.Load( "Model/fade/Materials/mat_title", typeof( Material ) );
		mat_title.mainTexture	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_TITLE);

		//-------------------
		// GUIレイヤー
		//-------------------
		gameObject.layer = LayerMask.NameToLayer( "GUI" );

		//----------------
		// GUIポジション設定
		//----------------
		pos.fHalfSizeW	= fTextureSize * fs * ( 1280.0f / 1024.0f ) * 0.5f;
		// fTextureSize cancels out. The quad is 1280 x 640 px at scale 1, centred on the screen,
		// and it samples a 960 x 480 texel region, so the image is scaled by 4/3.
		pos.fHalfSizeH	= fTextureSize * fs * ( 640.0f / 1024.0f ) * 0.5f;
		pos.fWidth		= Screen.width * 0.5f;
		pos.fHeight		= Screen.height * 0.5f;

		//-------------
		// UV設定
		//-------------
		Vector2  size		= new Vector2( 0.0f, 0.0f );
		Vector2  def		= new Vector2( 0.0f, 0.0f );
		size.x	= 960.0f / fTextureSize;
		size.y	= 480.0f / fTextureSize;
		def.x	= 0.0f;
		def.y	= 1.0f;

		//----------
		// 生成
		//----------								
		obj = CreateGuiPositionUV( pos, fPosZ, size, def, mat_title );        			// パネルモデルを作ってUV指定

		//--------
		// 輝度
		//--------
		fColor = 0.0f;

		//--------
		// 状態
		//--------
		iState = -1;
	}

	//-----------
	// SE再生
	//-----------
	private void StartSe(){
		// Returns early if the sound is still playing, so a repeated EndFadeStart does not restart
		// it.
		if( audioSe.isPlaying ) return;

		audioSe.clip = acSe;
		audioSe.loop = false;
		// The volume is read at each play, so a changed SE volume applies to the next play.
		audioSe.volume = SoundData.GetSEVolume() ;
		audioSe.Play();
	}

	//----------
	// 更新時
	//----------
	private void	Update()
	{
		//-----------
		// fps時間比率
		//-----------
		fps_rate	= SystemData.GetFpsRate();

		if( iState == 1 ){
			// At fps_rate 1 this adds 0.01 per update and reaches 0.5 after 50 updates. The value
			// is not clamped, so it can end slightly above 0.5.
			fColor += fColorAdd * fps_rate;
			if( fColor >= fColorDef ){
				iState = 10;
			}
		}else if( iState == 2 ){
			fColor += fLightAdd * fps_rate;
			// The flash rises by 0.1 per update at fps_rate 1 and is clamped at 1.0 before turning
			// back down.
			if( fColor >= fColorMax ){
				fColor = fColorMax;
				iState = 3;
			}
		}else if( iState == 3 ){
			fColor -= fLightAdd * fps_rate;
			if( fColor <= fColorDef ){
				fColor = fColorDef;
				iState = 10;
			}
		}else if( iState == 10 ){
			
		}else if( iState == 100 ){
			// From about 0.5 the fade-out takes about 50 updates at fps_rate 1. It then clamps to
			// 0 and enters 1000.
			fColor -= fColorAdd * fps_rate;
			if( fColor <= 0.0f ){
				fColor = 0.0f;
				iState = 1000;
			}
		}else if( iState == 1000 ){
			
		}
			
		// Written in every state. In -1 fColor is the 0 set by Start, so the title stays black
		// until FadeStart.
		obj.renderer.material.color = new Color( fColor, fColor, fColor );
	}

	//----------------
	// フェードイン開始
	//----------------
	public void	FadeStart() {
		iState = 1;
	}

	//----------------
	// フェードアウト開始
	//----------------
	public void	EndFadeStart() {
		StartSe();
		iState = 100;
	}

	//--------------------
	// タイトル表示開始 確認
	//--------------------
	public bool	IsStart() {
		// True for every state from 1 upward, including the fade-out states.
		if( iState >= 1 ) {
			return(true);
		}
		return(false);
	}

	//--------------------
	// フェードイン終了 確認
	//--------------------
	public bool	IsFadeEnd() {
		// True from 10 upward, so also during the fade-out (100) and after it (1000).
		if( iState >= 10 ) {
			return(true);
		}
		return(false);
	}

	//--------------------
	// フェードアウト終了 確認
	//--------------------
	public bool	IsEnd() {
		// State 1000 is only entered after fColor has been clamped to 0.
		if( iState == 1000 && fColor <= 0.0f ) {
			return(true);
		}
		return(false);
	}
}
