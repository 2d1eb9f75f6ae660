/*
 * Helpers shared by connectors: a factory that picks the connector class from the site's connector
 * name, a site-id extraction for comma-separated ids, and a copy of file metadata into a connector
 * file record.
 */
using System;
using System.Web;

namespace WelvoNor.Connectors
{
    public static class ConnectorUtils
    {
		/// <summary>
		/// Compares ConnectorName by exact, case-sensitive equality. Three names map to the same
		/// class. Any name not matched throws ArgumentException that names ConnectorName.
		/// </summary>
		public static Connector AllocateConnector(SiteParams siteParams, UserParams userParams, Logger logger = null, string connectorId = "")
		{
			Connector connector = null;
			if (siteParams.ConnectorName == "FileSystem")
				connector = new ConnectorFileSystem(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "SFTP")
				connector = new ConnectorSftp(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "GoogleDrive")
				connector = new ConnectorGoogleDrive(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "WebDAV")
				connector = new ConnectorWebDAV(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "OneDrive" || siteParams.ConnectorName == "OneDriveBusiness" || siteParams.ConnectorName == "SharePointOnline")
				connector = new ConnectorOneDrive(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "AmazonS3")
				connector = new ConnectorAmazonS3(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "Dropbox")
				connector = new ConnectorDropbox(siteParams, userParams, logger, connectorId);
			else if (siteParams.ConnectorName == "FTP")
				connector = new ConnectorFTP(siteParams, userParams, logger, connectorId);
            else if (siteParams.ConnectorName == "Box")
                connector = new ConnectorBox(siteParams, userParams, logger, connectorId);
            else if (siteParams.ConnectorName == "GoogleStorage")
                connector = new ConnectorGoogleStorage(siteParams, userParams, logger, connectorId);
            else if (siteParams.ConnectorName == "IBMStorage")
                 connector = new ConnectorIBMStorage(siteParams, userParams, logger, connectorId);
            else
                throw new ArgumentException(String.Format("Invalid connector type {0}", siteParams.ConnectorName), "ConnectorName");

			return connector;
		}
        /// <summary>
        /// Returns the text after the first comma, so 'a,b,c' gives 'b,c'. An id with no comma is
        /// returned whole.
        /// </summary>
        public static string GetOneDriveSiteId(string id)
        {
            string siteId = id;
            int index = id.IndexOf(',');
            if (index != -1)
                siteId = id.Substring(index + 1);
            return siteId;
        }

        /// <summary>
        /// Sets FileSpec to the given path and copies the ids, times and attributes from fileInfo;
        /// the file length is not copied. Because the record is passed by ref, the caller's
        /// variable reflects the changes even if ConnectorFileInfo is a value type.
        /// </summary>
        public static void FileInfoToConnectorInfo(string fileSpec, WebDriveFileInfo fileInfo, ref ConnectorFileInfo remoteFileInfo)
        {
            remoteFileInfo.FileSpec = fileSpec;
            remoteFileInfo.ServerFileId = fileInfo.ServerFileId;
            remoteFileInfo.ServerParentFileId = fileInfo.ServerParentFileId;
            remoteFileInfo.LastModifiedTime = fileInfo.LastModifiedTime;
            remoteFileInfo.CreationTime = fileInfo.CreationTime;
            remoteFileInfo.LastAccessTime = fileInfo.LastAccessTime;
            remoteFileInfo.FileAttributes = fileInfo.FileAttributes;
        }

    }
}
