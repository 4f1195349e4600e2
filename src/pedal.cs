/*
 * An animated pedal control that reports touches. Pedal_Init must run first: it stores the layout,
 * creates the textured quad and optionally links an indicator object that marks the pedal as
 * disabled. IsTouch hit-tests a rectangle shifted in Y. While an indicator is linked, a touch that
 * begins while the pedal is disabled stays ignored until the finger leaves the rectangle.
 * SetObjectActive enables the pedal and shows the indicator whenever the pedal is disabled.
 */
using UnityEngine;

public class pedal : anim_gui_ctrl {

	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;
	/// <summary>
	/// fOffsetSizeY moves the hit rectangle's centre in Y. fHitHalfSize replaces the drawn half
	/// height in the hit test.
	/// </summary>
	float fOffsetSizeY;
	float fHitHalfSize;

	bool bPush;		// ペダル有効フラグ
	bool bDontPushChk;		// ドラッグ開始位置チェック
	
	GameObject mNoPedal;
	GameObject PedalObj;

	public pedal() {
	}

	public void Pedal_Init( string no_name, float width,float height, float HalfW, float HalfH, float offset, float HitHalfSize ) {
		fWidth = width;
		fHeight = height;
		fWidthHalfSize = HalfW;
		fHeightHalfSize = HalfH;
		fOffsetSizeY = offset;
		fHitHalfSize = HitHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		PedalObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		PedalObj.transform.parent = transform;
		PedalObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		PedalObj.layer = gameObject.layer;
		PedalObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;
		AnimInit( 0, 0, 128, 256, 1024, 1024, 4, 4, 2.0f, PedalObj );

		// With no indicator name, the pedal starts enabled and touches are never gated.
		if( no_name == null ) {
			bPush = true;
			mNoPedal = null;
		} else {
			mNoPedal = GameObject.Find(no_name);
			bPush = false;
		}

		bDontPushChk = false;
	}
	
	public void animation_update() {
		float fFps = SystemData.GetFpsRate();

		if( IsTouch() ) {
			// The loop animation runs at the normal rate while touched and at three times the
			// rate, with a different first flag, while not touched.
			calcLoopAnimUV( fFps, false, false );
		} else {
			calcLoopAnimUV( fFps*3.0f, true, false );
		}

	}
	public bool IsTouch() {
		if( PedalObj==null ) return false;

		if( PedalObj.renderer.enabled==false ) return false;

		bool res = false;

		// The hit rectangle is centred at (fWidth, fHeight+fOffsetSizeY) with half extents
		// fWidthHalfSize by fHitHalfSize.
		int tch = IsGUITouch( fWidth, fHeight+fOffsetSizeY, fWidthHalfSize, fHitHalfSize );
		if( tch >= 0 )
		{
			if( mNoPedal==null ) {
				res = true;
			} else {
				// Example: the finger lands while bPush is false, so bDontPushChk becomes true.
				// Enabling the pedal later still gives false until the finger leaves the rectangle
				// and the else branch clears the flag.
				if( bPush==false ) {
					// ペダルが無効の間に触れた場合は、そのまま動くペダルを触っても効かないようにする。
					bDontPushChk = true;
				} else if( bDontPushChk==false ) {
					res = true;		// タッチ開始がペダルの位置だったら、移動できる
				}
			}

		}
		else
		{
			bDontPushChk = false;
		}

		return res;
	}


	#region

	// 押すかどうかをセット
	public void SetObjectActive( bool bActive ) {
		bPush = bActive;
		
		if( mNoPedal!=null ) {
			pedal_no_push eve = (pedal_no_push)mNoPedal.GetComponent("pedal_no_push");

			// The indicator is shown exactly when the pedal is disabled.
			eve.SetActive( bActive==false );
		}
	}

	// 押すかどうかを取得
	public bool GetObjectActive() {
		return bPush;
	}

	public bool IsPedalObjectEnable() {
		return PedalObj.renderer.enabled;
	}
	#endregion

	/// <summary>
	/// Returns the same flag as GetObjectActive.
	/// </summary>
	public bool IsPedalPush() {
		return bPush;
	}


}
