/*
 * Shape for reading an iOS app lookup reply: a body holding one IosApp.
 */
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.shenma
{
	class GetIosAppByAppIdResp
	{
		public GetIosAppByAppIdBody body;
	}

	class GetIosAppByAppIdBody
	{
		public IosApp iosApp;
	}
}
