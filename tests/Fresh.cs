using System;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

static class Fresh
{
	// Clears the engine stand-in and runs every game type's static initializers again.
	public static void Start()
	{
		UnityPlayer.Reset();
		foreach( Type t in typeof( GameData ).Assembly.GetTypes() )
		{
			if( t.TypeInitializer != null && !t.ContainsGenericParameters ) t.TypeInitializer.Invoke( null, null );
		}
	}
}
