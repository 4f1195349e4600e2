// The scenes after the race: the winner's or loser's run-out, the result, and the ending.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void RegisterEnd()
		{
		}
	}
}
