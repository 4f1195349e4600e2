/*
 * エンジンのクラス
 * エンジンに関わるスクリプトはここで設定する
 */
using UnityEngine;

/// <summary>
/// The engine holder: keeps at most one engine model as child 0 and moves it to the mount point
/// given by the body.
/// </summary>
public class EnjineScript : MonoBehaviour {
    /***********************************************/
    //エンジンモデル取得
    /***********************************************/
    public int GetEnjineModelMaxNum()
    {
        return( EnjineData.GetEnjineDataMaxNum() );
    }

    /***********************************************/
    //エンジンモデルセット
    /***********************************************/
    public void SetEnjineModel( int iIndex, GameObject enjine_data )
    {
        Vector3 pos = this.transform.position;
        Quaternion quaternion = this.transform.rotation;

        //既に出てるモデルを削除
        if( this.transform.childCount > 0 )
        {
            //子モデル削除
            Transform trans = this.transform.GetChild( 0 );
            // The old model is removed before the index check, so a negative index leaves no
            // engine at all. It is unparented first, as Destroy waits for the frame's end.
            trans.parent = null;
            Destroy( trans.gameObject );
        }

        if ( iIndex >= 0 )
        {
            //エンジンモデルセット
            GameObject obj = (GameObject)Instantiate( enjine_data, pos, quaternion );
            obj.transform.parent = this.transform;
            ObjCtrlScript.SetObjectlayer( obj.transform, this.gameObject.layer );
        }
    }

    /***********************************************/
    //エンジンの位置をセット
    /***********************************************/
    public void SetEnjinePosition( Vector3 vPos )
    { 
        // SetEnjineModel unparents the old engine, so right after a swap child 0 is the new one.
        if ( this.transform.childCount > 0 )
        {
            Transform trans = this.transform.GetChild( 0 );
            if ( trans != null )
            {
                trans.position = vPos;
            }
        }
    }

    /***********************************************/
    //初期処理
    /***********************************************/
    void Start()
    {
        //各パーツの初期化
        EnjineData.EnjineDataInitialize();
    }

    /***********************************************/
    //更新処理
    /***********************************************/
    void Update()
    {
    }
}
