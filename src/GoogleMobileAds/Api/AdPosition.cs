using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Enum used for setting the position of your banner view.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Screen position of a banner; Restart uses Bottom.
		/// </summary>
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5
	}
}
