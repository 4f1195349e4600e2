/*
 * Grades a part draw from RATE_0 to RATE_F; END, 8, counts them.
 */
using UnityEngine;

public enum GET_PARTS_RATE {
	RATE_0			= 0	,
	RATE_A			,
	RATE_B			,
	RATE_C			,
	RATE_CC			,
	RATE_D			,
	RATE_E			,
	RATE_F			,

	END				,
	
	/// <summary>
	/// NOS sits at -1, outside the 0 to END range.
	/// </summary>
	NOS				= -1
}
