/*
 * Shows a centered error panel cut from a shared GUI texture and hides it after a touch. Init must
 * run first: it loads the material, picks the texture by the race flag, builds the child quad and
 * hides it. StartErrorMessage raises the flag; Update then shows the child, waits ten frames and
 * clears the flag on any screen touch. IsErrorWindow reports the flag.
 */
using UnityEngine;

/// <summary>
/// エラーメッセージ制御クラス
/// </summary>
public class error_mes_ctrl : gui_control
{
	// テクスチャサイズ
	private const float fTexSize = 1024.0f;
	// 位置
	private GuiPosition pos;
	// マテリアル
	private Material mat;
	// 表示フラグ
	private bool bActive;

	/// <summary>
	/// Frames shown so far; reset whenever hidden, so each new showing waits again.
	/// </summary>
	private int count;

	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{

	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(bool race)
	{

		bActive = false;
		count = 0;
		// 拡大率を取得
		float fScale = AspectScript.GetWindowScale();
		// マテリアルを取得
		mat = (Material)Resources.Load("Model/fade/Materials/mat_common", typeof(Material));

		if (race)
		{
			mat.mainTexture = (Texture2D)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_COMMON);
		}
		else 
		{
			mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_COMMON);
		}

		gameObject.layer = LayerMask.NameToLayer( "GUI" );

		// サイズ設定
		pos.fHalfSizeW = 680.0f * fScale * 0.5f;
		pos.fHalfSizeH = 180.0f * fScale * 0.5f;

		pos.fWidth = Screen.width * 0.5f;
		pos.fHeight = Screen.height * 0.5f;

		// Panel region starts at texel row 544 of 1024 (0.53125) and spans 680x180 texels.
		Vector2 vUV = new Vector2(0.0f, 544.0f / fTexSize);
		Vector2 vSize = new Vector2( 680.0f / fTexSize, 180.0f / fTexSize);

		// BG
		CreateGuiPositionUV(pos, fPosZ, vSize, vUV, mat);
		GameObject obj = gameObject.transform.GetChild(0).gameObject;
		obj.renderer.enabled = false;

	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{

		if (!bActive)
		{
			count = 0;
			GameObject obj = gameObject.transform.GetChild(0).gameObject;
			obj.renderer.enabled = false;
			return;
		}

		GameObject objc = gameObject.transform.GetChild(0).gameObject;
		objc.renderer.enabled = true;

		// Touches during the first ten shown frames are ignored.
		if (count < 10)
		{
			count++;
			return;
		}

		//タッチした場合
		if (IsGUITouchDown(0.0f, 0.0f, Screen.width, Screen.height) >= 0)
		{
			count = 0;
			bActive = false;
		}
	}

	private void SetActive(bool bEnabled)
	{
		bActive = bEnabled;
	}

	/// <summary>
	/// メッセージ表示開始
	/// </summary>
	public void StartErrorMessage()
	{
		SetActive(true);
	}

	public bool IsErrorWindow()
	{
		return bActive;
	}
}
