/*
 * Draws a needle quad at the same spot and size as tako, using the UV cell at offset (0.75, 0.75).
 * Each frame it rotates the needle about Z to follow the torque of the CarPlayer's PlayerScript.
 * It starts at 60 degrees, and the angle is mapped into the range 60 to 290 degrees. The angle
 * eases halfway toward its target each frame. At either limit it jitters by a random amount, so
 * the needle shakes when pinned.
 */
using UnityEngine;

public class tako_hari : gui_control {
    float fWidth;
    float fHeight;
    float fWidthHalfSize;
    float fHeightHalfSize;	
	
    GameObject HariObj;
	
    float fTakoRotate;
    float fTakoRotDef = 60f;
    float fTakoRotMaxDef = 290f;
    PlayerScript PlayerCom;
	
    // Use this for initialization
    void Start () {
        fTakoRotate = fTakoRotDef;
        float fScScale = AspectScript.GetWindowScale();
        fWidthHalfSize = 192f * fScScale * 0.5f;
        fHeightHalfSize = 192f * fScScale * 0.5f;
        fWidth = Screen.width  - fWidthHalfSize;
        fHeight = 32f * fScScale + fHeightHalfSize;
        CuluGUIMatrix(fWidth , fHeight , fPosZ );
        // The starting angle is applied before the size is set, so the needle begins at 60
        // degrees.
        SetRotateEulerAngleZ(fTakoRotate);
        CuluGUISize(fWidthHalfSize , fHeightHalfSize , fPosZ );
        // オブジェクトの初期配置.
        gameObject.layer = LayerMask.NameToLayer("GUI");

        Vector3 pos = transform.position;
        Quaternion rot = transform.rotation;
        HariObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade" , typeof(GameObject)) , pos , rot);
        HariObj.transform.parent = transform;
        HariObj.transform.localScale = new Vector3(1f , 1f , 1f);
        HariObj.layer = gameObject.layer;
        HariObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race",typeof(Material))as Material;

        Vector2 vSizeUV , vOffsetUV;
        vSizeUV.x = 0.25f;
        vSizeUV.y = 0.25f;
        vOffsetUV.x = 0.75f;
        vOffsetUV.y = 0.75f;
        MeshFilter tMesh = (MeshFilter)HariObj.GetComponent(typeof(MeshFilter));
        CuluGUIMeshUV(tMesh.mesh , vSizeUV , vOffsetUV );	// UV再計算しなおし

        PlayerCom = GameObject.Find( "CarPlayer" ).GetComponent( "PlayerScript" )as PlayerScript;
    }
	
    // Update is called once per frame
    void Update () {
        float fPlayerTorqueMax = PlayerCom.GetMaxTorque() * 0.9f;
        float fPlayerTorque = PlayerCom.GetTorque();
        // Torque is divided by 90% of the maximum, so full deflection is reached at 0.9 × max. For
        // example, a torque of 0.45 × max gives a ratio of 0.5, and 0.5 × 230 + 60 = 175 degrees.
        float fTargetRot = fPlayerTorque /fPlayerTorqueMax * (fTakoRotMaxDef - fTakoRotDef) + fTakoRotDef;
        float fGap = fTargetRot - fTakoRotate;
        // Half the remaining gap is closed each frame, without scaling by the frame rate.
        fTakoRotate += fGap * 0.5f;
        // The integer Random.Range excludes its upper bound. This adds 0–29 degrees past 290 or
        // subtracts 0–9 degrees below 60, and the next frame eases back from the jittered value.
        if( fTakoRotate >= fTakoRotMaxDef ) {
            fTakoRotate = fTakoRotMaxDef + Random.Range( 0 , 30 );
        } else if( fTakoRotate <= fTakoRotDef ) {
            fTakoRotate = fTakoRotDef - Random.Range( 0 , 10 );
        }
        CuluGUIMatrix(fWidth , fHeight , fPosZ );
        SetRotateEulerAngleZ(fTakoRotate);
    }
}
