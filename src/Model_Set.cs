/*
 * 車のモデルクラス.
 * 車に関わるオブジェクトはここからコントロールする
 */
using UnityEngine;

/// <summary>
/// Root of one car. Model_Set_Initialize finds five part holders by child name and caches their
/// scripts. SetCarData turns part indices into prefabs, and SetModelData instantiates them body
/// first. The Update methods then move wheels, muffler and engine onto the body's attachment nulls.
/// Start calls Model_Set_Initialize, so the other public methods depend on it having run.
/// </summary>
public class Model_Set : MonoBehaviour {
    //モデルポインタ
    Transform mBody		= null;		//ボディ
    /// <summary>
    /// These are set by name in Model_Set_Initialize and are null when the child is missing. Most
    /// setters test them before using the matching cached component.
    /// </summary>
    Transform mEnjine	= null;		//エンジン
    Transform mMuffler	= null;		//マフラー
    Transform mWheelF	= null;		//フロントタイヤ
    Transform mWheelR	= null;		//リアタイヤ

    //各車パーツData
    int iBodyNo			= 0;		//ボディ番号
    /// <summary>
    /// Wheel numbers are clamped to 0..max, while muffler and engine numbers are clamped only at
    /// the top. The body number is stored as given.
    /// </summary>
    int iFrontWheelNo	= 0;		//フロントタイヤ番号
    int iRearWheelNo	= 0;		//リアタイヤ番号
    int iMufflerNo   	= 0;		//マフラー番号
    int iEnjineNo    	= 0;		//エンジン番号

    //コンポネント
    Component BodyCom    = null;
    /// <summary>
    /// Each is fetched by type-name string and cast to its concrete script at every call site. The
    /// methods that do not check the holder Transform call straight through these references.
    /// </summary>
    Component FWheelCom  = null;
    Component RWheelCom  = null;
    Component MufflerCom = null;
    Component EnjineCom  = null;

    //オブジェクトデータ
    GameObject Body_Obj 		= null;
    /// <summary>
    /// Prefab references chosen by SetBodyData and the Set*No methods. SetModelData later hands
    /// them to the part scripts for instantiation.
    /// </summary>
    GameObject Wheel_FL_Obj		= null;
    GameObject Wheel_FR_Obj		= null;
    GameObject Wheel_RL_Obj		= null;
    GameObject Wheel_RR_Obj		= null;
    GameObject Muffler_Obj		= null;
    GameObject Enjine_Obj		= null;

    /***********************************************/
    //初期化
    /***********************************************/
    public void Model_Set_Initialize()
    {
        //モデルポインタ
        mBody		= this.transform.FindChild( "bodyObj" );			//ボディ
        // FindChild looks only at direct children, so every holder must be a direct child of this
        // object.
        mEnjine		= this.transform.FindChild( "enjineObj" );			//エンジン
        mWheelF		= this.transform.FindChild( "frontWheelObj" );		//フロントタイヤ
        mWheelR		= this.transform.FindChild( "rearWheelObj" );		//リアタイヤ
        mMuffler	= this.transform.FindChild( "mufflerObj" );			//マフラー

        //コンポネント
        BodyCom    = mBody.GetComponent( "BodyScript" );
        FWheelCom  = mWheelF.GetComponent( "FrontWheelScript" );
        RWheelCom  = mWheelR.GetComponent( "RearWheelScript" );
        MufflerCom = mMuffler.GetComponent( "MufflerScript" );
        EnjineCom  = mEnjine.GetComponent( "EnjineScript" );
    }

    /***********************************************/
    //現在のアニメーションタイプ取得
    /***********************************************/
    public CAR_ANIM_TYPE GetAnimationType()
    {
        // Unlike AnimationPlay, this has no check on BodyCom.
        return( ((BodyScript)BodyCom).GetCarAnimationType() );
    }

    /***********************************************/
    //アニメーションを再生する
    /***********************************************/
    public void AnimationPlay( CAR_ANIM_TYPE type, bool bPass = false )
    {
        // This is the only animation entry point that checks BodyCom. When it is missing, it logs
        // and skips instead of calling through.
        if ( BodyCom != null )
        {
            //アニメーションを再生する
            ((BodyScript)BodyCom).CarAnimationPlay( type, bPass );
        }
        else
        {
            DbgOutPut.DebugOutPutLog( "アニメーション設定を中止します (Car Bodyの情報が見つからない)" );
        }
    }

    /// <summary>
    /// There is no BodyCom check here, unlike AnimationPlay.
    /// </summary>
    public void AnimationCrossFade( CAR_ANIM_TYPE type )
    {
        //アニメーションを再生する
        ((BodyScript)BodyCom).CarAnimationCrossFade( type );
    }

    /***********************************************/
    //アニメーション再生中かどうか
    //[ true ] = 再生中
    /***********************************************/
    public bool IsPlayAnimation()
    {
        // The answer comes from the body model's Animation through BodyScript.IsCarAnimation.
        return( ((BodyScript)BodyCom).IsCarAnimation() );
    }

    /***********************************************/
    //車データセット
    /***********************************************/
    public void SetCarData( CarModelParam param, bool bPlayer )
    {
        // The indices are logged, then each part resolves its index into a prefab, and only then
        // does SetModelData instantiate them all. The muffler and engine setters take no player
        // flag.
        DbgOutPut.DebugOutPutLog( "param.Body = " + param.Body );
        DbgOutPut.DebugOutPutLog( "param.FrontWheel = " + param.FrontWheel );
        DbgOutPut.DebugOutPutLog( "param.RearWheel = " + param.RearWheel );
        DbgOutPut.DebugOutPutLog( "param.Muffler = " + param.Muffler );
        DbgOutPut.DebugOutPutLog( "param.Enjine = " + param.Enjine );

        //ボディ
        SetBodyData( param.Body, bPlayer );

        //フロントタイヤ
        SetFrontWheelNo( param.FrontWheel, bPlayer );

        //リアタイヤ
        SetRearWheelNo( param.RearWheel, bPlayer );

        //マフラー
        SetMufflerNo( param.Muffler );

        //エンジン
        SetEnjineNo( param.Enjine );

        //モデルにデータを渡す
        SetModelData();
    }

    /***********************************************/
    //車モデルの更新
    /***********************************************/
    public void UpdateCarModel()
    {
        //BODY
        UpdateBodyModel();

        //フロントタイヤ
        UpdateFrontWheelModel();

        //リアタイヤ
        UpdateRearWheelModel();

        //マフラー
        UpdateMufflerModel();

        //エンジン
        UpdateEnjineModel();
    }

    /***********************************************/
    //ボディー呼出
    /***********************************************/
    int GetBodyNo()
    {
        return( iBodyNo );
    }

    /// <summary>
    /// The index reaches BodyData unclamped, together with bPlayer, and is stored as passed.
    /// </summary>
    void SetBodyData( int iIndex, bool bPlayer )
    {
        Body_Obj = BodyData.GetBodyObjectData( iIndex, bPlayer );
        iBodyNo = iIndex;
    }

    /***********************************************/
    //フロントタイヤ呼出
    /***********************************************/
    int GetFrontWheelNo()
    {
        return( iFrontWheelNo );
    }

    void SetFrontWheelNo( int iIndex, bool bPlayer )
    { 
        if ( mWheelF != null )
        {
            // The index is clamped to 0..iMax inclusive, so iMax itself is accepted. For example,
            // with iMax 5, an index of 7 becomes 5 and an index of -2 becomes 0.
            int iMax = ((FrontWheelScript)FWheelCom).GetWheelModelMaxNum();
            if ( iIndex >= iMax )
            {
                iIndex = iMax;
            }
            if ( iIndex <= 0 )
            {
                iIndex = 0;
            }

            iFrontWheelNo = iIndex;

            // The second argument separates the two sides: 0 fills Wheel_FL_Obj and 1 fills
            // Wheel_FR_Obj. The third is 0 here and 1 in SetRearWheelNo.
            Wheel_FL_Obj = WheelData.GetWheelObjectData( iIndex, 0, 0, bPlayer );
            Wheel_FR_Obj = WheelData.GetWheelObjectData( iIndex, 1, 0, bPlayer );
        }
    }

    /***********************************************/
    //リアタイヤ呼出
    /***********************************************/
    int GetRearWheelNo()
    {
        return( iRearWheelNo );
    }

    void SetRearWheelNo( int iIndex, bool bPlayer )
    { 
        if ( mWheelR != null )
        {
            // This is the same inclusive 0..iMax clamp as for the front wheels, using the rear
            // wheel script's maximum.
            int iMax = ((RearWheelScript)RWheelCom).GetWheelModelMaxNum();
            if ( iIndex >= iMax )
            {
                iIndex = iMax;
            }
            if ( iIndex <= 0 )
            {
                iIndex = 0;
            }

            iRearWheelNo = iIndex;

            Wheel_RL_Obj = WheelData.GetWheelObjectData( iIndex, 0, 1, bPlayer );
            Wheel_RR_Obj = WheelData.GetWheelObjectData( iIndex, 1, 1, bPlayer );
        }
    }

    /***********************************************/
    //マフラー番号取得
    /***********************************************/
    int GetMufflerNo()
    {
        return( iMufflerNo );
    }

    /***********************************************/
    //マフラー番号セット
    /***********************************************/
    void SetMufflerNo( int iIndex )
    { 
        if ( mMuffler != null )
        {
            // Only the upper bound is clamped. For example, with a maximum of 3, an index of 9
            // becomes 3 while -1 stays -1.
            int iMax = ((MufflerScript)MufflerCom).GetMufflerModelMaxNum();
            if ( iIndex >= iMax )
            {
                iIndex = iMax;
            }
            iMufflerNo = iIndex;

            Muffler_Obj = MufflerData.GetMufflerObjectData( iIndex );
        }
    }

    /***********************************************/
    //エンジン番号取得
    /***********************************************/
    int GetEnjineNo()
    {
        return( iEnjineNo );
    }

    /***********************************************/
    //エンジン番号セット
    /***********************************************/
    void SetEnjineNo( int iIndex )
    { 
        if ( mEnjine != null )
        {
            // Only the upper bound is clamped. A negative index reaches
            // EnjineScript.SetEnjineModel, which then removes the current engine and places none.
            int iMax = ((EnjineScript)EnjineCom).GetEnjineModelMaxNum();
            if ( iIndex >= iMax )
            {
                iIndex = iMax;
            }
            iEnjineNo = iIndex;

            Enjine_Obj = EnjineData.GetEnjineObjectData( iIndex );
        }
    }

    /***********************************************/
    //モデルデータセット
    /***********************************************/
    void SetModelData()
    {
        //BODYデータセット
        SetBodyModelData( iBodyNo, Body_Obj );

        //エンジンデータセット
        SetEnjineModelData( iEnjineNo, Enjine_Obj );

        //フロントタイヤデータセット
        SetFrontWheelModelData( iFrontWheelNo, Wheel_FL_Obj, Wheel_FR_Obj );

        //リアタイヤデータセット
        SetRearWheelModelData( iRearWheelNo, Wheel_RL_Obj, Wheel_RR_Obj );

        //マフラーデータセット
        SetMufflerModelData( iMufflerNo, Muffler_Obj );
    }

    /***********************************************/
    //BODYモデルデータセット
    /***********************************************/
    void SetBodyModelData( int iIndex, GameObject obj )
    {
        // SetModelData calls this first, so the part setters that follow read attachment nulls
        // from the new body.
        if ( mBody != null )
        {
            // Only the index is logged here; the body prefab itself arrives as obj.
            DbgOutPut.DebugOutPutLog( iIndex );
            ((BodyScript)BodyCom).SetBodyModel( obj );
            // UpdateBodyModel has an empty body, so this call changes nothing.
            UpdateBodyModel();
        }
        
    }

    /***********************************************/
    //フロントWHEELモデルデータセット
    /***********************************************/
    void SetFrontWheelModelData( int iIndex, GameObject left_obj, GameObject right_obj )
    {
        // Body and wheel holder are both required because UpdateFrontWheelModel reads the wheel
        // positions from the body.
        if (( mBody != null )
        &&  ( mWheelF != null ))
        {
            ((FrontWheelScript)FWheelCom).SetWheelModel( iIndex, left_obj, right_obj );
            // Right after the wheel models are placed, they are aligned to the body's front nulls.
            UpdateFrontWheelModel();
        }
    }

    /***********************************************/
    //リアWHEELモデルデータセット
    /***********************************************/
    void SetRearWheelModelData( int iIndex, GameObject left_obj, GameObject right_obj )
    {
        if (( mBody != null )
        &&  ( mWheelR != null ))
        {
            ((RearWheelScript)RWheelCom).SetWheelModel( iIndex, left_obj, right_obj );
            // Right after the rear wheel models are placed, they are aligned to the body's rear
            // nulls.
            UpdateRearWheelModel();
        }
    }

    /***********************************************/
    //マフラーモデルデータセット
    /***********************************************/
    void SetMufflerModelData( int iIndex, GameObject obj )
    {
        if (( mBody != null )
        &&  ( mMuffler != null ))
        {
            ((MufflerScript)MufflerCom).SetMufflerModel( iIndex, obj );
            // The muffler is moved to the body's muffler null once its model is set.
            UpdateMufflerModel();
        }
    }

    /***********************************************/
    //エンジンモデルデータセット
    /***********************************************/
    void SetEnjineModelData( int iIndex, GameObject obj )
    {
        if (( mBody != null )
        &&  ( mEnjine != null ))
        {
            ((EnjineScript)EnjineCom).SetEnjineModel( iIndex, obj );
            // The engine is moved onto the body's "Parts_null" once its model is set.
            UpdateEnjineModel();
        }
    }

    /***********************************************/
    //BODYモデルデータ保存
    /***********************************************/
    void UpdateBodyModel()
    { 
    }

    /***********************************************/
    //フロントWHEELモデルデータ保存
    /***********************************************/
    void UpdateFrontWheelModel()
    {
        //各コンポネント
        BodyScript bodyScript = (BodyScript)BodyCom;
        // Positions and angles come from the body's front nulls. A missing null yields the zero
        // vector, which is still passed on to the wheels.
        FrontWheelScript wheelScript = (FrontWheelScript)FWheelCom;

        Vector3 right_pos = bodyScript.GetFrontWheelRightPosition();
        Vector3 left_pos  = bodyScript.GetFrontWheelLeftPosition();
        Vector3 right_rot = bodyScript.GetFrontWheelRightEulerRotation();
        Vector3 left_rot  = bodyScript.GetFrontWheelLeftEulerRotation();

        // Both the wheel models and their colliders take the body-derived right and left
        // positions, and the collider size is then set by the wheel script.
        wheelScript.SetWheelRotation( right_rot, left_rot );
        wheelScript.SetWheelPosition( right_pos, left_pos );
        wheelScript.SetWheelColliderPosition( right_pos, left_pos );
        wheelScript.SetWheelColliderSize();
    }

    /***********************************************/
    //リアWHEELモデルデータ保存
    /***********************************************/
    void UpdateRearWheelModel()
    {
        //各コンポネント
        BodyScript bodyScript   = (BodyScript)BodyCom;
        // The same alignment as for the front wheels, reading the body's rear nulls at indices 3
        // and 4.
        RearWheelScript wheelScript = (RearWheelScript)RWheelCom;

        Vector3 right_pos = bodyScript.GetRearWheelRightPosition();
        Vector3 left_pos  = bodyScript.GetRearWheelLeftPosition();
        Vector3 right_rot = bodyScript.GetRearWheelRightEulerRotation();
        Vector3 left_rot  = bodyScript.GetRearWheelLeftEulerRotation();

        wheelScript.SetWheelRotation( right_rot, left_rot );
        wheelScript.SetWheelPosition( right_pos, left_pos );
        wheelScript.SetWheelColliderPosition( right_pos, left_pos );
        wheelScript.SetWheelColliderSize();
    }

    /***********************************************/
    //マフラーモデルデータ保存
    /***********************************************/
    void UpdateMufflerModel()
    {
        //マフラー位置を保存
        Vector3 pos = ((BodyScript)BodyCom).GetMufflerPosition();
        ((MufflerScript)MufflerCom).SetMufflerPosition( pos );
    }

    /***********************************************/
    //エンジンモデルデータ保存
    /***********************************************/
    void UpdateEnjineModel()
    {
        //エンジン位置を保存
        Vector3 pos = ((BodyScript)BodyCom).GetEnjinePosition();
        ((EnjineScript)EnjineCom).SetEnjinePosition( pos );
    }

    /***********************************************/
    //タイヤの位置を取得
    /***********************************************/
    public Vector3 GetWheelPosition_Left()
    {
        // The car's own position is the fallback only when mBody is null. With a body present, a
        // missing null yields the zero vector instead, not this position.
        Vector3 vPos = this.transform.position;
        
        if ( mBody != null )
        {
            vPos = ((BodyScript)BodyCom).GetRearWheelLeftPosition();
        }

        return( vPos );
    }

    public Vector3 GetWheelPosition_Right()
    {
        Vector3 vPos = this.transform.position;
        
        if ( mBody != null )
        {
            // This reads the rear right null; there is no front-wheel variant of these getters.
            vPos = ((BodyScript)BodyCom).GetRearWheelRightPosition();
        }

        return( vPos );
    }

    /***********************************************/
    //初期処理
    /***********************************************/
    void Start()
    {
        //初期化
        Model_Set_Initialize();
    }

    /***********************************************/
    //更新
    /***********************************************/
    void Update()
    {
    }

    /***********************************************/
    //タイヤの回転
    /***********************************************/
    public void AddWheelRotation( float rot, bool bFront, bool bRear )
    {
        //フロントタイヤの回転
        if ( bFront )
        {
            ((FrontWheelScript)FWheelCom).SetWheelAddRotation( rot );
        }
        else
        {
            //フロントタイヤの回転を加算値に戻す
            ((FrontWheelScript)FWheelCom).SetWheelAddRotation( 0.0f );
        }

        //リアタイヤの回転
        if ( bRear )
        {
            ((RearWheelScript)RWheelCom).SetWheelAddRotation( rot );
        }
        else
        {
            //リアタイヤの回転を加算値に戻す
            ((RearWheelScript)RWheelCom).SetWheelAddRotation( 0.0f );
        }
    }

    /***********************************************/
    //モデルの角度行列を直進スタイルに戻す
    /***********************************************/
    public void CarMatrixInitialize()
    {
        ((FrontWheelScript)FWheelCom).RotateInitialize();
    }
}
