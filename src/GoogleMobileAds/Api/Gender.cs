using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// User gender identification.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Gender value used by the ads API.
		/// </summary>
		Unknown = 0,
		Male = 1,
		Female = 2
	}
}
