/*
 * Calls two pieces directly, without a touch script: the camera that rides a waypoint guide, and
 * the share messages with their language. Path builds the guide with waypoint names that run
 * opposite to their creation order, so the start-point asserts show which order the path follows.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PluginTests
{
	static GameObject Path( params Vector3[] points )
	{
		GameObject path = new GameObject( "guide" );
		path.AddComponent<ThruPath>();
		for( int i = 0; i < points.Length; i++ )
		{
			// Named so that the string order differs from the creation order.
			GameObject p = new GameObject( "P" + ( points.Length - 1 - i ) );
			p.AddComponent<Waypoint>();
			p.transform.position = points[i];
			p.transform.parent = path.transform;
		}
		return path;
	}

	[Fact]
	public void ACameraPutOnItsGuidePathStartsAtTheFirstWaypointAndEndsAtTheLast()
	{
		Fresh.Start();
		GameObject path = Path( new Vector3( 0, 0, 100 ), new Vector3( 0, 10, 50 ), new Vector3( 0, 20, 0 ) );
		ThruController camera = new GameObject( "camera" ).AddComponent<ThruController>();
		UnityPlayer.Frame();

		// Before any SetStartPoint the camera sits at z 0, which is waypoint P0, made last; a
		// start point of 1 gives P2 at z 100 and 0.5 gives P1, so the path runs in name order.
		camera.Move_Start( path );
		Assert.Equal( 0f, camera.transform.position.z, 3 );
		camera.SetStartPoint( 1f );
		camera.Move_Start( path );
		Assert.Equal( 100f, camera.transform.position.z, 3 );
		camera.SetStartPoint( 0.5f );
		camera.Move_Start( path );
		Assert.Equal( 50f, camera.transform.position.z, 3 );
		Assert.Equal( 10f, camera.transform.position.y, 3 );
		Assert.True( path.GetComponent<ThruPath>().GetFacingVector( 0.5f ).z > 0 );
	}

	[Fact]
	public void PostsCarryTheTextOfTheSystemLanguage()
	{
		Fresh.Start();
		List<string> lines = new List<string>();
		UnityPlayer.output = lines.Add;
		Assert.True( social_ctrl.send_message_twitter() );
		UnityPlayer.language = SystemLanguage.Japanese;
		Assert.True( social_ctrl.send_message_facebook() );
		SocialConector.failPosts = true;
		Assert.False( social_ctrl.send_message_facebook() );
		SocialConector.failPosts = false;

		Assert.StartsWith( "post Twitter: Now playing!", lines[0] );
		Assert.Contains( "#HOTROD", lines[0] );
		// The Japanese text is expected once UnityPlayer.language has been switched, and only the
		// English post carries the hashtag.
		Assert.StartsWith( "post Facebook: ド直球!", lines[1] );
		Assert.DoesNotContain( "#HOTROD", lines[1] );
	}
}
