/*
 * Tracks the four part icons in the tuning screen and edits saved part counts. The slot array uses
 * 0 for an empty slot. Counts live in SaveSystemData and are read through GetPartsNum with a cap
 * of 99. AddPartsNum and SubPartsNum take a 1-based part number and subtract one before touching
 * the save data, and two flags record whether the up and down arrows show.
 */
using UnityEngine;

public static class TuningData{
	private	const	int		iPartsSetMin	= 0;
	private	const	int		iPartsSetMax	= 99;
	private const	int		iSetIconCount	= 4;
	private static	bool	bArrowUp		= false;
	private static	bool	bArrowDown		= false;
	
	// パーツ番号のセット
	private	static	int[]	iPartsIconNo	= new int[ iSetIconCount ];
	
	//	外側から、使用するパーツのセット数の最大を習得する用の関数
	public static int GetIconSetNumMax(){
		return iSetIconCount;
	}
	
	// 初期化
	public static void	InitTuningData(){
		for( int i = 0; i < iSetIconCount; i ++ ){
			iPartsIconNo[ i ]	= 0;
		}
	}
	
	// チューニング画面の中で、使われていないセットを返す
	public static int GetTuningSetNum(){
		if( iPartsIconNo == null ){
			return -1;
		}
		
		for( int i = 0; i< iSetIconCount; i ++ ){
			if( iPartsIconNo[ i ] == 0 ){
				return i;
			}
		}
		return -1;
	}
	
	// チューニング中のパーツを示す配列への値のセット
	public static void	SetIconNo( int index, int parts ){
		if( iPartsIconNo == null ){
			return;
		}
		
		if( 0 <= index && index < iSetIconCount ){
			iPartsIconNo[ index ]	= parts;
		}else{
			DbgOutPut.DebugOutPutLog( "error : SetIconNo() : ???????????????" );
		}
	}
	
	// チューニング中のパーツを示す配列を返す
	public static int GetIconNo( int index ){
		
		if( iPartsIconNo == null ){
			return -1;
		}
		
		if( 0 <= index && index < iSetIconCount ){
			return iPartsIconNo[ index ];
		}
		
		DbgOutPut.DebugOutPutLog( "error : GetIconNo() : ???????????????" );
		return -1;

	}
	
	// 第１引数の部品のホールドされている数を返す
	public static int GetPartsNum( int Index ){
		int num = SaveSystemData.GetPartsNum( Index );
		
		// Only the returned value is capped; a stored count above 99 is left unchanged in the save
		// data.
		if ( num >= iPartsSetMax ){
			num = iPartsSetMax;
		}
		return num;
	}
	// 第１引数の部品のホールドされている数を第２引数の数に変更
	public static void SetPartsNum( int Index, int num ){
		// Writes the value as given, without the 0 to 99 limits that the add and subtract paths
		// keep.
		SaveSystemData.SetPartsNum( Index, num );
	}
	
	// 第１引数に入れたパーツをセーブデータ内にして計算後、可能ならトゥルーを返す用の関数
	public static bool	IsAddParts( int Index ){
		if( GetPartsNum( Index-1 ) < iPartsSetMax ){
			return	true;
		}
		
		return false;
	}
	
	// 第１引数に入れたパーツをセーブデータ内に足す用の関数
	public static void	AddPartsNum( int Index ){
		if( IsAddParts( Index ) == false ){
			return;
		}
		
		// Example: AddPartsNum(3) reads saved index 2; a count of 98 becomes 99, and a further
		// call stops at IsAddParts.
		int num	= GetPartsNum( Index-1 );
		num ++;
		SetPartsNum( Index-1, num );
	}
	
	// 第１引数に入れたパーツをセーブデータから引いて、可能ならトゥルーを返す用の関数
	public static bool	IsSubParts( int Index ){
		if( GetPartsNum( Index-1 ) > 0 ){
			return	true;
		}
		
		return false;
	}
	
	// 第１引数に入っているパーツをセーブデータから引く用の関数
	public static void	SubPartsNum( int Index ){
		// A count of 0 returns here, so this path never stores a negative count.
		if( IsSubParts( Index ) == false ){
			return;
		}
		
		int num	= GetPartsNum( Index-1 );
		num --;
		SetPartsNum( Index-1, num );
	}

	//	アローアップの変更
	public static void ArrowUpDisp( bool bDisp ){
		bArrowUp	= bDisp;
	}
	
	//	アローダウンの変更
	public static void ArrowDownDisp(bool bDisp){
		bArrowDown	= bDisp;
	}
	
	//	アローアップの取得
	public static bool IsArrowUpDisp(){
		return bArrowUp;
	}
	
	//	アローダウンの取得
	public static bool IsArrowDownDisp(){
		return bArrowDown;
	}
}
