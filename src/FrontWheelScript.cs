/*
 * Attaches a pair of wheel models under the left and right wheel children and drives their spin
 * animation and texture from a smoothed rotation value. SetWheelModel must run first: it replaces
 * any previous model, starts the animation at speed zero, disables the colliders and records the
 * low-speed texture. SetWheelPosition then places the wheels using the per-model vertical offset
 * from WheelData and re-enables the colliders. SetWheelAddRotation feeds RotateAdd, which Update
 * turns into an animation speed and a texture choice each frame.
 */
using UnityEngine;

public class FrontWheelScript : MonoBehaviour
{
    /// <summary>
    /// The animation clip played on each attached model; both Play and the per-frame speed lookups
    /// use this name.
    /// </summary>
    private const string sAnimName = "Take 001";

	//-----------------------
	//---- メンバー変数 -----
	//-----------------------
	int iUseFrontWheelNo;

	/// <summary>
	/// The wheel objects are found by child name and carry the WheelCollider, and the attached
	/// model becomes their child.
	/// </summary>
	Transform RightWheel;
	Transform LeftWheel;
	Transform RightChild;
	Transform LeftChild;

	/// <summary>
	/// Smoothed rotation input from SetWheelAddRotation; Update divides it by 60 to get the
	/// animation speed.
	/// </summary>
	float				RotateAdd;

	/// <summary>
	/// The main texture the model had when attached, which Update restores at low speed. When both
	/// sides exist, the right model's texture is the one kept.
	/// </summary>
	Texture2D LowSpeedTex;

	//各参照名の指定///////////////////////////
	string stFrontChildName_L = "wheelLeftObj";
	string stFrontChildName_R = "wheelRightObj";
	/////////////////////////////////////////


	//------------------
	//---- メソッド ----
	//------------------
	//使用可能なモデルの最大数を渡す
	public int GetWheelModelMaxNum()
	{
		return WheelData.GetWheelDataMaxNum();
	}

	//モデルそのものを貼り付ける
	public void SetWheelModel(int iIndex,GameObject left_data,GameObject right_data)
	{
		//識別番号を保存
		iUseFrontWheelNo = iIndex;

		Vector3 tmp_position = this.transform.position;
		Quaternion tmp_Quaternion = this.transform.rotation;

		LeftWheel = this.transform.FindChild(stFrontChildName_L);
		if(LeftWheel != null){
			if(LeftWheel.childCount > 0){
				// Only the first existing child is destroyed, and Destroy takes effect at the end
				// of the frame, so the old model still exists during this call.
				Transform rest_data = LeftWheel.GetChild(0);
				Destroy(rest_data.gameObject);
			}
			GameObject work = Instantiate(left_data,tmp_position,tmp_Quaternion) as GameObject;
			work.transform.parent = LeftWheel;

			//レイヤーの変更
			ObjCtrlScript.SetObjectlayer(work.transform,this.transform.gameObject.layer);

			LeftChild = work.transform;

			// Speed 0 keeps the model still until Update sets a speed; the collider switched off
			// below stays off until SetWheelPosition turns it on.
			LeftChild.animation.Play(sAnimName);
			LeftChild.animation[sAnimName].speed = 0f;

			//Wheelのコライダーを一旦消滅させる
			LeftWheel.collider.enabled = false;

			//初速のテクスチャを取得
			LowSpeedTex = LeftChild.GetChild(0).renderer.material.mainTexture as Texture2D;
		}

		RightWheel = this.transform.FindChild(stFrontChildName_R);
		if(RightWheel != null){
			if(RightWheel.childCount >0){
				Transform rest_data = RightWheel.GetChild(0);
				Destroy(rest_data.gameObject);
			}
			GameObject work = Instantiate(right_data,tmp_position,tmp_Quaternion) as GameObject;
			work.transform.parent = RightWheel;

			//レイヤーの変更
			ObjCtrlScript.SetObjectlayer(work.transform,this.transform.gameObject.layer);

			RightChild = work.transform;

			RightChild.animation.Play(sAnimName);
			RightChild.animation[sAnimName].speed = 0f;

			//Wheelのコライダーを一旦消滅させる
			RightWheel.collider.enabled = false;

			//初速のテクスチャを取得
			LowSpeedTex = RightChild.GetChild(0).renderer.material.mainTexture as Texture2D;
		}
	}

	//Wheel_L/RのPositionを調整する
	public void SetWheelPosition(Vector3 vPosR,Vector3 vPosL)
	{
		float work_offset;

		// The offset lowers the given point: with vPosR.y = 0.5 and an offset of 0.1, the wheel
		// sits at y = 0.4.
		if(RightWheel != null){
			//オフセット値を取得
			work_offset = WheelData.GetWheelOffsetPosition(iUseFrontWheelNo);

			//オフセット値を算出
			vPosR.y -= work_offset;

			//座標をセット
			RightWheel.transform.position = vPosR;

			if(RightChild != null ){
				// Moves the model to its parent's position so both share the offset height.
				RightChild.position = RightWheel.transform.position;
			}
			RightWheel.collider.enabled = true;
		}

		if(LeftWheel != null){
			//オフセット値を取得
			work_offset = WheelData.GetWheelOffsetPosition(iUseFrontWheelNo);

			//オフセット値を算出
			vPosL.y -= work_offset;

			//座標をセット
			LeftWheel.transform.position = vPosL;

			if(LeftChild != null){
				LeftChild.position  = LeftWheel.transform.position;
			}
			LeftWheel.collider.enabled = true;
		}
	}

	//Wheel_L/RのRotaionを調整する
	public void SetWheelRotation(Vector3 vRotR,Vector3 vRotL)
	{
		if(RightChild != null){
			// Only y and z come from the input; x keeps the model's current angle.
			Vector3 vRot = RightChild.eulerAngles;
			vRot.y = vRotR.y;
			vRot.z = vRotR.z;
			RightChild.eulerAngles = vRot;
		}

		if(LeftChild != null){
			Vector3 vRot = LeftChild.eulerAngles;
			vRot.y = vRotL.y;
			vRot.z = vRotL.z;
			LeftChild.eulerAngles = vRot;
		}
	}

	//コライダーのPositionを調整する
	public void SetWheelColliderPosition(Vector3 vPosR,Vector3 vPosL)
	{
		//コライダーの座標セット

		if(RightWheel != null){
			(RightWheel.GetComponent("WheelCollider") as WheelCollider).center = new Vector3(0f,0f,0f);
		}

		if(LeftWheel != null){
			(LeftWheel.GetComponent("WheelCollider") as WheelCollider).center = new Vector3(0f,0f,0f);
		}
	}

	//Wheel_L/RのColliderサイズを変更する
	public void SetWheelColliderSize()
	{
		float work;

		if(RightWheel != null){
			// The radius comes from the per-model table, indexed by the number saved in
			// SetWheelModel.
			work = WheelData.GetWheelColliderSize(iUseFrontWheelNo);
			(RightWheel.collider as WheelCollider).radius = work;
		}

		if(LeftWheel != null){
			work = WheelData.GetWheelColliderSize(iUseFrontWheelNo);
			(LeftWheel.collider as WheelCollider).radius = work;
		}
	}

	//タイヤの回転アニメーションを調整する
	void Start()
	{
		RotateAdd = 0;

		WheelData.WheelDataInitialize();			//データを使えるように初期化
    }
	
	void Update()
	{
		//回転速度を計算
		float rot = RotateAdd / 60f;

		// The thresholds apply to RotateAdd / 60. Above 720 (RotateAdd over 43200) the fast
		// texture is used, and above 180 (over 10800) the mid texture; otherwise the model's own
		// texture comes back.
		if(RightChild != null){
			RightChild.animation[sAnimName].speed = rot;

			//速度に応じてテクスチャを貼り付け
			if(rot > 720){
				RightChild.GetChild(0).renderer.material.mainTexture = GameMainData.GetWheelRotationTexture();
			} else if(rot > 180){
				RightChild.GetChild(0).renderer.material.mainTexture = GameMainData.GetWheelMidRotationTexture();
			} else {
				RightChild.GetChild(0).renderer.material.mainTexture = LowSpeedTex;
			}
		}

		if(LeftChild != null){
			LeftChild.animation[sAnimName].speed = rot;

			//速度に応じてテクスチャを貼り付け
			if(rot > 720){
				LeftChild.GetChild(0).renderer.material.mainTexture = GameMainData.GetWheelRotationTexture();
			} else if(rot > 180){
				LeftChild.GetChild(0).renderer.material.mainTexture = GameMainData.GetWheelMidRotationTexture();
			} else {
				LeftChild.GetChild(0).renderer.material.mainTexture = LowSpeedTex;
			}
		}


	}

	//タイヤの回転を加算する
	public void SetWheelAddRotation(float rot)
	{
		//加算量を計算(しきい値)
		if(rot < 0.1f){
			// The branch follows the new input rather than the gap. Below 0.1, RotateAdd jumps
			// straight to rot; at rot 0.4 from 0, it gains 0.04 per call. From 0.5 up, each call
			// closes one twentieth of the gap, so rises and falls are eased alike.
			RotateAdd += (rot-RotateAdd)/1f;
		} else if(rot < 0.3f){
			RotateAdd += (rot-RotateAdd)/3f;
		} else if(rot < 0.5f){
			RotateAdd += (rot-RotateAdd)/10f;
		} else {
			RotateAdd += (rot-RotateAdd)/20f;
		}
	}

	//タイヤの回り方を初期状態に戻す
	public void RotateInitialize()
	{
		// Resets the wheel group, both wheel objects and both models to identity in world space.
		transform.rotation = Quaternion.identity;

		if(RightWheel != null){RightWheel.rotation = Quaternion.identity;}
		if(RightChild != null){RightChild.rotation = Quaternion.identity;}

		if(LeftWheel  != null){LeftWheel.rotation  = Quaternion.identity;}
		if(LeftChild  != null){LeftChild.rotation  = Quaternion.identity;}
	}
}
