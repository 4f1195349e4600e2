/*
 * Builds the ranking for the race just run and lays out its three displays around one shared
 * anchor point. CreateRankData reads the current stage, grade and times from cRaceData and builds
 * rank_data. Start finds the board, time-column and RT-column children, computes the anchor, and
 * passes it with rank_data to each child. CreateRankData must therefore run before Start.
 * GetPlayerRank returns 99 until rank_data exists.
 */
using UnityEngine;

public class RankingManager : MonoBehaviour {

	RankingData rank_data;
	Transform BoardObj;
	Transform TimeObj;
	Transform RtObj;

	public RankingManager(){
		
	}

	public void CreateRankData(){
		int StageNo = cRaceData.GetNowStageNo();
		int GradeNo = cRaceData.GetNowGradeNo();
		// CulcClearStageNo returns stage*GRADE_MAX+grade+1, so subtracting 1 gives a zero-based
		// index, where stage 0 grade 0 is 0.
		int iNo = SaveSystemData.CulcClearStageNo(StageNo,GradeNo)-1;
		
		rank_data = new RankingData(iNo);
		
		float fTime = cRaceData.GetNowTime();
		float fRtTime = cRaceData.GetNowRtTime();
		// Hands this race's time and RT time to the ranking so that the player's entry is placed
		// among the stored ones.
		rank_data.SortRankingData(fTime,fRtTime);
	}

	// Use this for initialization
	void Start () {
		BoardObj = transform.FindChild ("GUI_RankingBoard");

		TimeObj = transform.FindChild("GUI_TimeNum");
		RtObj = transform.FindChild("GUI_RTNum");

		float fBaseScale = AspectScript.GetWindowScale();
		Vector2 vDefPos = new Vector2(0.0f,0.0f);
		// The anchor's x is 192 scaled units in from the right edge of the screen, so the layout
		// follows the window width and scale.
		vDefPos.x = Screen.width - (192.0f * fBaseScale);
		vDefPos.y = (224.0f) * fBaseScale;

		//Ranking Board
		RankingBoard board = (RankingBoard) BoardObj.GetComponent ("RankingBoard");
		board.CreateRankingBoard (vDefPos);

		//TimeNum
		Ranking_num timeScript = (Ranking_num) TimeObj.GetComponent ("Ranking_num");
		timeScript.CreateRankTimeList (vDefPos, rank_data);

		//RTNum
		Ranking_rt rtScript = (Ranking_rt) RtObj.GetComponent ("Ranking_rt");
		rtScript.CreateRankRtList (vDefPos, rank_data);

	}
	
	// Update is called once per frame
	void Update () {

	}

	public int GetPlayerRank(){
		if (rank_data == null) {
			// 99 means no ranking has been built, a rank that lies beyond any list.
			return 99;
		}

		return rank_data.GetPlayerRank ();
	}
}
