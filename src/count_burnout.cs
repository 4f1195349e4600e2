/*
 * Shows the burnout countdown digits and then a result image, both on one quad cut from the
 * burnout texture by UV. SetCount and SetResult pick a 256-texel column, show the quad and reset
 * fDispCnt. Update hides a count after fDispCntMax frame units. A result stays twice as long,
 * after which its quad object is destroyed and Update does nothing more.
 */
using UnityEngine;

public class count_burnout : gui_control {

	private const float	fDispCntMax		=		50f;	// 表示する期間

	private	float				fWidth;
	private	float				fHeight;
	
	private	float				fWidthHalfSize;
	private	float				fHeightHalfSize;
	
	private	GameObject			Obj;

	private	bool				bResult;				// 結果表示

	private	bool				bDelete;				// リザルト表示終了	消す

	private	float				fDispCnt;
	
	// Use this for initialization
	void Start () {

		float	fScale;
		
		fScale	=	AspectScript.GetWindowScale();
		
		fWidthHalfSize		=	512	*	fScale * 0.5f;
		fHeightHalfSize		=	320	*	fScale * 0.5f;
	
		fWidth		=	Screen.width	* 0.5f;
		fHeight		=	Screen.height	* 0.5f;

		CuluGUIMatrix(fWidth,fHeight,fPosZ);
		CuluGUISize(fWidthHalfSize,fHeightHalfSize,fPosZ);

		gameObject.layer	=	LayerMask.NameToLayer("GUI");

		Vector3	vPos		=	transform.position;
		Quaternion qPos		=	transform.rotation;

		Obj	=	(GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vPos, qPos);
		
		Obj.transform.parent	= transform;

		Obj.transform.localScale	=	new Vector3(1.0f,1.0f,1.0f);

		Obj.layer	=	transform.gameObject.layer;

		Obj.renderer.material		=	Resources.Load("Model/fade/Materials/mat_burnout", typeof(Material)) as Material;


		SetCount(3);
		SetEnabled(false);
		bResult		=	false;
		bDelete		=	false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(bDelete){
			return;
		}

		if(GetEnabled()){
			fDispCnt	+=	SystemData.GetFpsRate();

			if(fDispCnt >=fDispCntMax){
				if(bResult){
					ObjCtrlScript.AllDestroy(Obj.transform);
					bDelete		=	true;
					//消す
				}else{
					SetEnabled(false);
				}
			}
		}
	}


	public	bool	GetEnabled(){ return Obj.renderer.enabled; }

	public	void	SetEnabled(bool bEnabled){ Obj.renderer.enabled = bEnabled; }

	//カウント３　２　１
	//									３→ 0番目　２→ 1	１→ 2
	public	void	SetCount(int count){

		float	fUV;

		// A count of 3 gives column 0, 2 gives column 1 and 1 gives column 2. Other values are
		// clamped, so 0 shows the same column as 1 and 5 the same as 3.
		float	fCount	=	(float)(3 - count);

		if(fCount >=2){
			fCount=2;
		}
		if(fCount <=0){
			fCount=0;
		}

		// UVを頭出しする
		fUV		=		( 256f * fCount );

		// UV計算	ぼかした余白を除外するために + 1
		Vector2	vUVmin	= new Vector2(254f/1024f, 158f/1024f);
		// Example: count 2 gives column 1, so fUV is 256 and the max U is 257/1024. Counts use
		// rows up to V 1023, while results stop at 863.
		Vector2	vUVmax	= new Vector2((fUV+1f)/1024f, 1023f/1024f);

		// UV調きゅ　			//カウントを表示
		MeshFilter	mesh	=	(MeshFilter)Obj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mesh.mesh,vUVmin,vUVmax);

		//表示にする
		SetEnabled(true);

		fDispCnt	=	0f;
	}

	// リザルトを表示する
	public	void	SetResult(int state){

		if(state >= 2){
			state=2;
		}
		if(state <=0){
			state=0;
		}
		
		float	fUV;

		// UVを頭出しする
		fUV		=		( 256f * state );

		// UV計算	ぼかした余白を除外するために + 1
		Vector2	vUVmin	= new Vector2(254f/1024f, 158f/1024f);
		Vector2	vUVmax	= new Vector2((fUV+1f)/1024f, 863f/1024f);
		
		// UV調きゅ　			//カウントを表示
		MeshFilter	mesh	=	(MeshFilter)Obj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mesh.mesh,vUVmin,vUVmax);

		SetEnabled(true);

		bResult	=	true;
		// Starting at -50 means the result is removed after 100 frame units, twice the time a
		// count stays.
		fDispCnt	=	0 - fDispCntMax;		// 表示時間を延ばす。

	}

}
