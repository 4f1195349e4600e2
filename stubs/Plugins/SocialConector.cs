// Stand-in for the SocialConector plug-in (posting to a social network). No network is used:
// the post is printed as one line, and it succeeds unless a test sets failPosts.
using UnityEngine;

public static class SocialConector
{
	public enum ServiceType { Twitter, Facebook }

	public static bool failPosts;

	public static bool PostMessage( ServiceType type, string text, string url )
	{
		UnityPlayer.output( "post " + type + ": " + text.Replace( System.Environment.NewLine, " " ).Trim() + " | " + url );
		return !failPosts;
	}
}
