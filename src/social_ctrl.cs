/*
 * Builds a short promotional post in Japanese or English, chosen by the device's system language,
 * and hands it to SocialConector for Twitter or Facebook, returning the result of that call.
 */
using UnityEngine;

public static class social_ctrl {
	
	private static string textJP = "ド直球!爆速レース!!HOTROD!!" + System.Environment.NewLine + System.Environment.NewLine;
	private static string textEn = "Now playing! idiots Race game!!" + System.Environment.NewLine + System.Environment.NewLine;
	private static string textURL = "http://www.game-studio.example/hotrod/";
    
    //twitterで投稿
	public static bool send_message_twitter()
	{
		string	tx;

		if( Application.systemLanguage == SystemLanguage.Japanese ){
			 // The Twitter text carries the link and hashtag inline, after the blank line that
			 // each base text ends with.
			 tx = textJP + textURL + System.Environment.NewLine + "#HOTROD";
		}else{
			 tx = textEn + textURL + System.Environment.NewLine  + "#HOTROD";
		}
		return SocialConector.PostMessage( SocialConector.ServiceType.Twitter , tx , textURL );
	}
	//facebookで投稿
	public static bool send_message_facebook()
	{
		string	tx;
		if( Application.systemLanguage == SystemLanguage.Japanese ){
			 tx = textJP;
		}else{
			 tx = textEn;
		}
		// Facebook gets only the base text, with the link passed as a separate argument.
		return SocialConector.PostMessage( SocialConector.ServiceType.Facebook	, tx , textURL );
	}
	

}
