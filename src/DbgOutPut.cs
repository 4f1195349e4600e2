/*
 * Takes debug log messages from other classes; its empty body ignores them.
 */
using UnityEngine;

public	static	class	DbgOutPut	{

	public static	void	DebugOutPutLog( object mes ){
	}
}
