/*
 * Places a fixed GUI quad near the top-right of the screen. Its size is half of 192 scaled units
 * on each axis. x is the screen width minus that half size, and y is 32 scaled units plus that
 * half size. It instantiates the ic_fade model as a child on the GUI layer with the mat_race
 * material. It then remaps the mesh UVs to a single cell of the texture, and Update does nothing.
 */
using UnityEngine;

public class tako : gui_control {
    float fWidth;
    float fHeight;
    float fWidthHalfSize;
    float fHeightHalfSize;

    GameObject TakoObj;

    // Use this for initialization
    void Start () {
        float fScScale = AspectScript.GetWindowScale();
        fWidthHalfSize = 192f * fScScale * 0.5f;
        fHeightHalfSize = 192f * fScScale * 0.5f;
        fWidth = Screen.width  - fWidthHalfSize;
        fHeight = 32f * fScScale + fHeightHalfSize;
        CuluGUIMatrix(fWidth , fHeight , fPosZ );
        CuluGUISize(fWidthHalfSize , fHeightHalfSize , fPosZ );
        // オブジェクトの初期配置.
        gameObject.layer = LayerMask.NameToLayer("GUI");

        Vector3 pos = transform.position;
        Quaternion rot = transform.rotation;
        TakoObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade" , typeof(GameObject)) , pos , rot);
        TakoObj.transform.parent = transform;
        TakoObj.transform.localScale = new Vector3(1f , 1f , 1f);
        TakoObj.layer = gameObject.layer;
        TakoObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race",typeof(Material))as Material;
        
        Vector2 vSizeUV , vOffsetUV;
        // A size of 0.25 selects a quarter of the texture on each axis. The offset (0.75, 0.25)
        // picks the fourth column and second row, counting from zero at the origin.
        vSizeUV.x = 0.25f;
        vSizeUV.y = 0.25f;
        vOffsetUV.x = 0.75f;
        vOffsetUV.y = 0.25f;
        MeshFilter tMesh = (MeshFilter)TakoObj.GetComponent(typeof(MeshFilter));
        CuluGUIMeshUV(tMesh.mesh , vSizeUV , vOffsetUV );	// UV再計算しなおし
    }
	
    // Update is called once per frame
    void Update () {
    	
    }
}
