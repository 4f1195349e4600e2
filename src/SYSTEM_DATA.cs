/*
 * Holds a save flag and the current system phase.
 */
using UnityEngine;

public class SYSTEM_DATA {
	public bool bSave;
	
	public SYSTEM_PHASE_NO ePhase;
}
