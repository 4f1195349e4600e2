/*
 * Fills the time column of the ranking board. It copies each ranking entry's time into an array
 * and passes it to the inherited CreateNumber, which draws one number per row at rows 33 scaled
 * units apart. It then redraws the player's row in green.
 */
using UnityEngine;

public class Ranking_num : NumberListScript {
	
	private float fHalfSizeW;
	private float fHalfSizeH;
	private float fWidth,fHeight;

	public Ranking_num(){
		
	}

	// Use this for initialization
	void Start () {
		
	}

	public void CreateRankTimeList(Vector2 vDefPos,RankingData rank_data){
		float fBaseScale = AspectScript.GetWindowScale();
		fHalfSizeW = (24.0f * fBaseScale) * 0.5f;
		fHalfSizeH = (24.0f * fBaseScale) * 0.5f;
		fWidth = vDefPos.x;
		// The column starts at the anchor's x and 118 scaled units below the anchor's y.
		fHeight = vDefPos.y - (118.0f * fBaseScale);

		int iMax = rank_data.GetRankingMax();
		int[] iTable = new int[iMax];
		for (int i = 0; i < iMax; i++) {
			iTable [i] = rank_data.GetTimeData (i);
		}
		//default position & size number
		CreateNumber (fWidth, fHeight, fHalfSizeW, fHalfSizeH, 0.0f, 33.0f * fBaseScale, iMax, iTable, NUM_TYPE.TIME_SEC, 0);

		int iRank = rank_data.GetPlayerRank ();
		// The check stops a rank past the list, such as 99 or an entry that did not place, from
		// indexing iTable. In that case every row keeps its default colour.
		if (iRank < iMax) {
			ChengeListNumber (iRank, iTable [iRank], NUM_TYPE.TIME_SEC, NUM_CLR_TYPE.GREEN);
		}
	}

	// Update is called once per frame
	void Update () {

	}

}
