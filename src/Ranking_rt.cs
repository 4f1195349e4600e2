/*
 * Fills the RT column of the ranking board, in the same way as the time column but using each
 * entry's RT value. The column sits 160 scaled units to the right of the anchor. Rows are spaced
 * 33 scaled units apart. The player's row is redrawn in green.
 */
using UnityEngine;

public class Ranking_rt : NumberListScript {
	
	private float fHalfSizeW;
	private float fHalfSizeH;
	private float fWidth,fHeight;
	
	public Ranking_rt(){
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void CreateRankRtList(Vector2 vDefPos,RankingData rank_data){
		float fBaseScale = AspectScript.GetWindowScale();
		fHalfSizeW = (24.0f * fBaseScale) * 0.5f;
		fHalfSizeH = (24.0f * fBaseScale) * 0.5f;
		fWidth = vDefPos.x + (160.0f * fBaseScale);
		fHeight = vDefPos.y - (118.0f * fBaseScale);
		
		int iMax = rank_data.GetRankingMax();
		int[] iTable = new int[iMax];
		for (int i = 0; i < iMax; i++) {
			iTable [i] = rank_data.GetRtData (i);
		}
		//default position & size number
		CreateNumber (fWidth, fHeight, fHalfSizeW, fHalfSizeH, 0.0f, 33.0f * fBaseScale, iMax, iTable, NUM_TYPE.TIME_SEC, 0);
		
		// A rank equal to or above iMax, such as 99, highlights nothing and keeps iTable from
		// being read out of range.
		int iRank = rank_data.GetPlayerRank ();
		if (iRank < iMax) {
			ChengeListNumber (iRank, iTable [iRank], NUM_TYPE.TIME_SEC, NUM_CLR_TYPE.GREEN);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
