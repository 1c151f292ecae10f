/*
 * Shapes for reading the Android app list reply: a body holding AndroidApp entries.
 */
using Newtonsoft.Json.Linq;
using SEAPICommons.common.Entity;
using System.Collections.Generic;

namespace SEAPICommons.API.shenma
{
	class GetAndroidAppsResp
	{
		public GetAndroidAppsBody body;
	}

	class GetAndroidAppsBody
	{
		public List<AndroidApp> androidApps;
	}
}
