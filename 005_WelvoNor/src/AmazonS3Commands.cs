/*
 * Fetches the bucket list for the configured storage account and returns it as JSON. The public
 * properties are copied into a SiteParams, and ConnectorType picks the connector. That connector's
 * Connect and then ListBuckets results are wrapped in a WDAPIResult. Its GetJson output becomes
 * Response, whether the connect succeeded or failed.
 */
using System;
using System.Collections.Generic;
using WelvoNor.Connectors;

namespace WelvoNor
{
	public class AmazonS3Commands
	{
		public string AccessKey { get; set; }
		public string SecretKey { get; set; }
		public string ServerUrl { get; set; }
		public string RefreshToken { get; set; }
		public string ConnectorType { get; set; }

		public string ProjectId { get; set; } = null;

		public void GetBucketList(out string Response)
		{
			WDAPIResult ret = new WDAPIResult();
			BucketListResponse bucketListResponse = new BucketListResponse();
			SiteParams siteParams = new SiteParams();
			UserParams userParams = Utility.LoadUserParams();

			Response = null;

			siteParams.AccessKey = AccessKey;
			siteParams.SecretKey = SecretKey;
			siteParams.ServerUrl = ServerUrl;
			siteParams.RefreshToken = RefreshToken;
			siteParams.ProjectId = ProjectId;
			siteParams.ConnectorName = ConnectorType;

			// ConnectorType must be set before the call, because Equals on a null string throws.
			// The match is exact and case-sensitive, so any other value, such as "googlestorage",
			// falls through to the Amazon S3 connector.
			if (ConnectorType.Equals("GoogleStorage"))
			{
				// Without a refresh token, the access keys are used.
				siteParams.StorageAuthMode = string.IsNullOrEmpty(RefreshToken) ? StorageLoginMode.AccessKey : StorageLoginMode.OAuth;
				ConnectorGoogleStorage connector = new ConnectorGoogleStorage(siteParams, userParams, null, string.Empty);

				if (connector.Connect())
				{
					connector.ListBuckets();
					bucketListResponse.Buckets = connector.Buckets;
					ret.BucketList = bucketListResponse;
				}
				else
				{
					// A failed connect is reported as an InvalidCommand error carrying the
					// connector's own message, and no bucket list is set.
					ret.SetError(WDErrorCode.InvalidCommand, "BucketList failed: " + connector.ErrorMessage);
				}
			}
			else if (ConnectorType.Equals("IBMStorage"))
			{
				ConnectorIBMStorage connector = new ConnectorIBMStorage(siteParams, userParams, null, string.Empty);

				if (connector.Connect())
				{
					connector.ListBuckets();
					bucketListResponse.Buckets = connector.Buckets;
					ret.BucketList = bucketListResponse;
				}
				else
				{
					ret.SetError(WDErrorCode.InvalidCommand, "BucketList failed: " + connector.ErrorMessage);
				}
			}
			else
			{ // by default AmazonS3
				ConnectorAmazonS3 connector = new ConnectorAmazonS3(siteParams, userParams, null, string.Empty);

				if (connector.Connect())
				{
					connector.ListBuckets();
					bucketListResponse.Buckets = connector.Buckets;
					ret.BucketList = bucketListResponse;
				}
				else
				{
					ret.SetError(WDErrorCode.InvalidCommand, "BucketList failed: " + connector.ErrorMessage);
				}
			}

			// Reached on every path that does not throw, so callers get JSON for both success and
			// error.
			Response = ret.GetJson();
		}
	}
}
