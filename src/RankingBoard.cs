/*
 * Shows one textured GUI quad as a ranking board. CreateRankingBoard loads the material, sets the
 * GUI layer and builds the quad with a UV window into a 1024-wide texture sheet. Proc then
 * re-places and re-scales that same quad each time it is called. The quad is reached only through
 * board_obj, so Proc depends on CreateRankingBoard having run first.
 */
using UnityEngine;

public class RankingBoard : gui_control
{
	private Material ranking_mat;

	private GameObject board_obj;
	/// <summary>
	/// Holds the screen-space centre (fWidth, fHeight) and the half extents used by both creation
	/// and Proc; Proc overwrites all four values.
	/// </summary>
	private GuiPosition    board_pos;

	void Start ()
	{
	}

	/// <summary>
	/// Call this before Proc, which uses board_obj set by CreateObject.
	/// </summary>
	public void CreateRankingBoard(Vector2 vDefPos)
	{
		float          SIZE = 1024.0f;

		Vector2        vSizeUV;
		Vector2        vOffsetUV;

		vSizeUV.x = 0.0f;
		vSizeUV.y = 0.0f;

		vOffsetUV.x = 0.0f;
		vOffsetUV.y = 0.0f;

		float          fWindowScale = AspectScript.GetWindowScale();

		ranking_mat = Resources.Load("Model/fade/Materials/mat_ranking", typeof(Material)) as Material;
		ranking_mat.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_RESULT);

		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		board_pos.fWidth = vDefPos.x;
		board_pos.fHeight = vDefPos.y;

		// The half extents scale with the window: at scale 1.0 the quad spans 384 by 448, which
		// gives half sizes of 192 and 224.
		board_pos.fHalfSizeW = (384.0f * fWindowScale) * 0.5f;
		board_pos.fHalfSizeH = (448.0f * fWindowScale) * 0.5f;

		// The UVs are fractions of the 1024 sheet: 384/1024 = 0.375 wide and 448/1024 = 0.4375
		// tall, starting at x = 512/1024 = 0.5 and y = 1.0.
		vSizeUV.x = 384.0f / SIZE;
		vSizeUV.y = 448.0f / SIZE;

		vOffsetUV.x = 512.0f / SIZE;
		vOffsetUV.y = 1.0f - (0.0f / SIZE);


		CreateObject(board_obj, board_pos, fPosZ, vSizeUV, vOffsetUV, ranking_mat);
	}


	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// 更新
	/// </summary>
	public void Proc()
	{
		float          fWindowScale = AspectScript.GetWindowScale();

		// Replaces the creation size with half extents of 320 times the window scale, and anchors
		// the board at 60% width and 55% height, e.g. (768, 396) on a 1280x720 screen.
		board_pos.fHalfSizeW = (320.0f * fWindowScale) * 1.0f;
		board_pos.fHalfSizeH = (320.0f * fWindowScale) * 1.0f;

		board_pos.fWidth = Screen.width * 0.6f;
		board_pos.fHeight = Screen.height * 0.55f;

		board_obj.transform.position = GetCulcGUIPosition(board_pos.fWidth, board_pos.fHeight, fPosZ);
		board_obj.transform.rotation = GetCulcGUIRotate();
		board_obj.transform.localScale = GetCulcGUIScale(board_obj.transform.position, board_pos.fHalfSizeW, board_pos.fHalfSizeH, fPosZ);

		DbgOutPut.DebugOutPutLog("RankingBoard	============================== " + board_pos.fWidth);
	}

	void CreateObject(GameObject gui_obj, GuiPosition gui_pos, float fOffsetZ, Vector2 vSizeUV, Vector2 vOffsetUV, Material mat)
	{
		gui_obj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), transform.position, transform.rotation);
		gui_obj.transform.parent = transform;
		gui_obj.renderer.material = mat;

		// Scale is worked out from the position just placed together with the half extents, so
		// position must be set before localScale.
		gui_obj.transform.position = GetCulcGUIPosition(gui_pos.fWidth, gui_pos.fHeight, fOffsetZ);
		gui_obj.transform.rotation = GetCulcGUIRotate();
		gui_obj.transform.localScale = GetCulcGUIScale(gui_obj.transform.position, gui_pos.fHalfSizeW, gui_pos.fHalfSizeH, fOffsetZ);

		MeshFilter        meshFilter = (MeshFilter)gui_obj.gameObject.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(meshFilter.mesh, vSizeUV, vOffsetUV);

		gui_obj.transform.gameObject.layer = transform.gameObject.layer;

		// gui_obj is a by-value parameter, so the new object reaches board_obj only through this
		// assignment.
		board_obj = gui_obj;
	}
}
