/*
 * Carries a list of BucketInfo entries as one settable response object.
 */
using System.Collections.Generic;
using WelvoNor.Connectors;

namespace WelvoNor
{
	public class BucketListResponse
	{
		public List<BucketInfo> Buckets {get; set;}
	}
}
