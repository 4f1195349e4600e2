/*
 * ボディのクラス
 * ボディに関わるスクリプトはここで設定する
 */
using UnityEngine;

/// <summary>
/// Keeps one instantiated body model as this object's child 0 and drives it. Animations play on
/// that child's Animation component, and the stChildName entries name attachment nulls looked up
/// under the child's "root" node. The Get methods below read a world position or world Euler angles
/// from those nulls.
/// </summary>
public class BodyScript : MonoBehaviour {
    /**********************/
    //車のアニメーション用データ
	/**********************/
    readonly string[] stChildName = { "Nor_wheel_fR_null" /*右前タイヤのNuLLオブジェクト名*/
                                    , "Nor_wheel_fL_null" /*左前タイヤのNuLLオブジェクト名*/
                                    , "Muffler_null"      /*マフラーのNuLLオブジェクト名*/
                                    , "Nor_wheel_rR_null" /*右後タイヤのNuLLオブジェクト名*/
                                    , "Nor_wheel_rL_null" /*左後タイヤのNuLLオブジェクト名*/
                                    , "Parts_null"        /*エンジンのNuLLオブジェクト名*/
                                    , "Under_null"};      /*アンダーのNuLLオブジェクト名*/

    //アニメーション状態
    CAR_ANIM_TYPE eNowAnimType = CAR_ANIM_TYPE.INIT;

    /***********************************************/
    //現在のアニメーションタイプ取得
    /***********************************************/
    public CAR_ANIM_TYPE GetCarAnimationType()
    {
        // Returns the type last requested through CarAnimationPlay or CarAnimationCrossFade, not
        // whether that clip is still running. It stays INIT until the first play, and SetBodyModel
        // resets it to INIT before replaying.
        return( eNowAnimType );
    }

    /***********************************************/
    //アニメーションを再生する
    /***********************************************/
    public void CarAnimationPlay( CAR_ANIM_TYPE anim_type, bool bPass = false )
    {
        //すでに同一タイプが再生中の場合は再生しない
        if (( bPass == false )
        &&  ( eNowAnimType == anim_type ))
        {
            // The check compares against the recorded type, not the live clip. A clip of the same
            // type that has already finished is therefore not replayed unless bPass is true, which
            // is how SetBodyModel forces a restart.
            return;
        }

        //親(ヒエラルキー上)のオブジェクトを設定
        Transform trans = this.transform.GetChild( 0 );

        //アニメーションを再生する
        switch( anim_type )
        {
            // Each case maps one enum value to a clip name on child 0's Animation and records that
            // value. The named clip has to exist on the loaded body model.
            case CAR_ANIM_TYPE.BURNOUT:
                trans.animation.Play( "burnout" );
                eNowAnimType = CAR_ANIM_TYPE.BURNOUT;
                break;

            case CAR_ANIM_TYPE.NORMAL:
                trans.animation.Play( "normal" );
                eNowAnimType = CAR_ANIM_TYPE.NORMAL;
                break;

            case CAR_ANIM_TYPE.SPIN:
                trans.animation.Play( "spin" );
                eNowAnimType = CAR_ANIM_TYPE.SPIN;
                break;

            case CAR_ANIM_TYPE.START:
                trans.animation.Play( "start" );
                eNowAnimType = CAR_ANIM_TYPE.START;
                break;

            case CAR_ANIM_TYPE.STOP:
                trans.animation.Play( "stop" );
                eNowAnimType = CAR_ANIM_TYPE.STOP;
                break;

            case CAR_ANIM_TYPE.WILLY:
                trans.animation.Play( "willy" );
                eNowAnimType = CAR_ANIM_TYPE.WILLY;
                break;

            case CAR_ANIM_TYPE.UP:
                trans.animation.Play( "up" );
                eNowAnimType = CAR_ANIM_TYPE.UP;
                break;

            // Any other value, INIT included, plays "normal" and records NORMAL. For example
            // CarAnimationPlay(INIT, true) leaves GetCarAnimationType returning NORMAL, not INIT.
            default :
                trans.animation.Play( "normal" );
                eNowAnimType = CAR_ANIM_TYPE.NORMAL;
                break;
        }
    }

    /// <summary>
    /// Uses the same enum-to-clip mapping as CarAnimationPlay but blends from the current clip with
    /// CrossFade. It has no bPass override, so a type equal to the recorded one is never restarted
    /// here.
    /// </summary>
    public void CarAnimationCrossFade( CAR_ANIM_TYPE anim_type )
    {
        //すでに同一タイプが再生中の場合は再生しない
        if ( eNowAnimType == anim_type )
        {
            return;
        }

        //親(ヒエラルキー上)のオブジェクトを設定
        Transform trans = this.transform.GetChild( 0 );

        //アニメーションを再生する
        switch( anim_type )
        {
            case CAR_ANIM_TYPE.BURNOUT:
                trans.animation.CrossFade( "burnout" );
                eNowAnimType = CAR_ANIM_TYPE.BURNOUT;
                break;

            case CAR_ANIM_TYPE.NORMAL:
                trans.animation.CrossFade( "normal" );
                eNowAnimType = CAR_ANIM_TYPE.NORMAL;
                break;

            case CAR_ANIM_TYPE.SPIN:
                trans.animation.CrossFade( "spin" );
                eNowAnimType = CAR_ANIM_TYPE.SPIN;
                break;

            case CAR_ANIM_TYPE.START:
                trans.animation.CrossFade( "start" );
                eNowAnimType = CAR_ANIM_TYPE.START;
                break;

            case CAR_ANIM_TYPE.STOP:
                trans.animation.CrossFade( "stop" );
                eNowAnimType = CAR_ANIM_TYPE.STOP;
                break;

            case CAR_ANIM_TYPE.WILLY:
                trans.animation.CrossFade( "willy" );
                eNowAnimType = CAR_ANIM_TYPE.WILLY;
                break;

            case CAR_ANIM_TYPE.UP:
                trans.animation.CrossFade( "up" );
                eNowAnimType = CAR_ANIM_TYPE.UP;
                break;

            default :
                // As in CarAnimationPlay, unlisted values such as INIT fall back to the "normal"
                // clip and are recorded as NORMAL.
                trans.animation.CrossFade( "normal" );
                eNowAnimType = CAR_ANIM_TYPE.NORMAL;
                break;
        }
    }

    /***********************************************/
    //アニメーション再生中かどうか
    //[ true ] = 再生中
    /***********************************************/
    public bool IsCarAnimation()
    {
        // Reads isPlaying from child 0's Animation, which is true while any clip on it is playing.
        // Like the other members, it needs SetBodyModel to have placed a body child first.
        return( this.transform.GetChild( 0 ).animation.isPlaying );
    }

    /***********************************************/
    //ボディーモデル取得
    /***********************************************/
    public int GetBodyModelMaxNum()
    {
        // The count comes straight from BodyData; this component keeps no list of its own.
        return( BodyData.GetBodyDataMaxNum() );
    }

    /***********************************************/
    //ボディーモデルセット
    /***********************************************/
    public void SetBodyModel( GameObject body_data )
    {
        //座標とかをとっとく
        Vector3 body_pos = this.transform.position;
        // The new model is instantiated at this holder's current world position and rotation, so
        // the holder's pose decides where the body appears.
        Quaternion quaternion = this.transform.rotation;

        //既に出てるモデルを削除(子モデルも含む)
        if ( this.transform.childCount > 0 )
        {
            //子モデル削除
            Transform trans = this.transform.GetChild( 0 );
            // Destroy takes effect at the end of the frame, so the old model is unparented first
            // and the new one becomes child 0 at once.
            trans.parent = null;
            Destroy( trans.gameObject );
        }

        //ボディモデルセット
        GameObject obj = (GameObject)Instantiate( body_data, body_pos, quaternion );
        // Parenting after Instantiate keeps the world pose. Because the old model was unparented
        // first, the new object is child 0, which every lookup in this class reads.
        obj.transform.parent = this.transform;
        // The new model's hierarchy is given this holder's layer through ObjCtrlScript.
        ObjCtrlScript.SetObjectlayer( obj.transform, this.gameObject.layer );

        //初期状態にしておく
        eNowAnimType = CAR_ANIM_TYPE.INIT;
        // The state goes to INIT and bPass is true so the fresh model's Animation starts "normal"
        // even when the previous body was already recorded as NORMAL.
        CarAnimationPlay( CAR_ANIM_TYPE.NORMAL, true );
    }

    /***********************************************/
    //フロント右タイヤのオイラー角を取得
    /***********************************************/
    public Vector3 GetFrontWheelRightEulerRotation()
    {
        // The lookup path is child 0, then "root", then the null's name. FindChild searches only
        // the direct children of the transform it is called on, so each null must sit directly
        // under "root". The eulerAngles returned are in world space.
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            Transform child_node = root_node.FindChild( stChildName[0] );
            if ( child_node != null )
            {
                return( child_node.eulerAngles );
            }
        }
        // If "root" or the null is missing the result is the zero vector. A caller cannot tell
        // this apart from a null that really sits at the world origin with no rotation.
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //フロント左タイヤのオイラー角を取得
    /***********************************************/
    public Vector3 GetFrontWheelLeftEulerRotation()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            // Index 1 is the left front null; index 0 is used for the right front.
            Transform child_node = root_node.FindChild( stChildName[1] );
            if ( child_node != null )
            {
                return( child_node.eulerAngles );
            }
        }
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //フロント右タイヤ位置を取得
    /***********************************************/
    public Vector3 GetFrontWheelRightPosition()
    {
        // Same lookup as the angle getter, but it returns the null's world position instead of its
        // rotation.
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            Transform child_node = root_node.FindChild( stChildName[0] );
            if ( child_node != null )
            {
                return( child_node.position );
            }
        }
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //フロント左タイア位置を取得
    /***********************************************/
    public Vector3 GetFrontWheelLeftPosition()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            Transform child_node = root_node.FindChild( stChildName[1] );
            if ( child_node != null )
            {
                return( child_node.position );
            }
        }
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //リヤ右タイア位置を取得
    /***********************************************/
    public Vector3 GetRearWheelRightPosition()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            // Rear nulls are at indices 3 and 4 because index 2 in stChildName holds the muffler
            // null.
            Transform child_node = root_node.FindChild( stChildName[3] );
            if ( child_node != null )
            {
                return( child_node.position );
            }
        }
        return( new Vector3(0f, 0f, 0f) );
    }

    /***********************************************/
    //リヤ左タイア位置を取得
    /***********************************************/
    public Vector3 GetRearWheelLeftPosition()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            // Index 4 is the rear left null.
            Transform child_node = root_node.FindChild( stChildName[4] );
            if ( child_node != null )
            {
                return( child_node.position );
            }
        }
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //リヤ右のタイヤのオイラーベクトルを取得
    /***********************************************/
    public Vector3 GetRearWheelRightEulerRotation()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            Transform child_node = root_node.FindChild( stChildName[3] );
            if ( child_node != null )
            {
                return( child_node.eulerAngles );
            }
        }
        return( new Vector3(0f, 0f, 0f) );
    }

    /***********************************************/
    //リヤ左のタイヤのオイラーベクトル取得
    /***********************************************/
    public Vector3 GetRearWheelLeftEulerRotation()
    { 
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            Transform child_node = root_node.FindChild( stChildName[4] );
            if ( child_node != null )
            {
                return( child_node.eulerAngles );
            }
        }
        return( new Vector3(0f, 0f, 0f) );
    }

    /***********************************************/
    //エンジン位置を取得
    /***********************************************/
    public Vector3 GetEnjinePosition()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            // Index 5, "Parts_null", serves as the engine attachment point.
            Transform child_node = root_node.FindChild( stChildName[5] );
            if ( child_node != null )
            {
                return( child_node.position );
            }
        }
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //マフラー位置を取得
    /***********************************************/
    public Vector3 GetMufflerPosition()
    {
        Transform root_node = this.transform.GetChild( 0 ).FindChild( "root" );
        if ( root_node != null )
        {
            // Index 2 is the muffler null.
            Transform child_node = root_node.FindChild( stChildName[2] );
            if ( child_node != null )
            {
                return( child_node.position );
            }
        }
        return( new Vector3(0f, 0f, 0f)  );
    }

    /***********************************************/
    //初期処理
    /***********************************************/
    void Start()
    {
        //各パーツの初期化
        BodyData.BodyDataInitialize();
    }

    /***********************************************/
    //更新処理
    /***********************************************/
    void Update()
    {
    }

    /***********************************************/
    //ロード実験
    /***********************************************/
    void Debug_LoadLog( int index )
    {
        //適当なロード処理
        DbgOutPut.DebugOutPutLog( "body_index -> " + index );
        // Writes the given index and the matching GarageData object to the debug log. Nothing is
        // loaded or changed.
        DbgOutPut.DebugOutPutLog( GarageData.GetObject( index ) );
    }
}
