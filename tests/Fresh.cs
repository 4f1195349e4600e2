using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

static class Fresh
{
	static Dictionary<FieldInfo, object> initial;

	// Clears the engine stand-in and puts every static of the game back to its value at the
	// program's start (taken the first time, before any game code has run).
	public static void Start()
	{
		UnityPlayer.Reset();
		if( initial == null )
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach( Type t in typeof( GameData ).Assembly.GetTypes() )
			{
				if( t.ContainsGenericParameters ) continue;
				RuntimeHelpers.RunClassConstructor( t.TypeHandle );
				foreach( FieldInfo f in t.GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					if( !f.IsLiteral && !f.IsInitOnly ) initial[f] = Copy( f.GetValue( null ) );
				}
			}
		}
		foreach( KeyValuePair<FieldInfo, object> field in initial ) field.Key.SetValue( null, Copy( field.Value ) );
	}

	static readonly MethodInfo clone = typeof( object ).GetMethod( "MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic );

	static object Copy( object value )
	{
		if( value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum ) return value;
		Array array = value as Array;
		if( array != null )
		{
			Array copy = (Array)array.Clone();
			if( array.Rank == 1 ) for( int i = 0; i < array.Length; i++ ) copy.SetValue( Copy( array.GetValue( i ) ), i );
			return copy;
		}
		object c = clone.Invoke( value, null );
		for( Type t = value.GetType(); t != null; t = t.BaseType )
		{
			foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) f.SetValue( c, Copy( f.GetValue( value ) ) );
		}
		return c;
	}
}
