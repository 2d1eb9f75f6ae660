/*
 * Defines HostKeyInfo, a plain fingerprint and algorithm pair, and OneDriveServerId, which packs
 * subsite name, subsite id, drive and file id into one "name=value|name=value" string and parses
 * it back. An id with neither '|' nor '=' is taken as a bare file id, and a folder with no file id
 * is given "root".
 */
using ZalneTec;
using DalleVel;
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;


namespace WelvoNor.Connectors
{
    public class HostKeyInfo
    {
        public string Fingerprint { get; set; }
        public string Algorithm { get; set; }
    }

    public class OneDriveServerId
    {
        public string Drive { get; set; }
        public string SubSiteName { get; set; }
        public string SubSiteId { get; set; }
        public string ServerFileId { get; set; }

        /// <summary>
        /// With a null id nothing is parsed and all four properties stay null rather than empty.
        /// </summary>
        public OneDriveServerId(string id = null, bool forFolder = false)
        {
            if (id != null)
                ParseId(id, forFolder);
        }

        /// <summary>
        /// Empty or null values are left out, and '|' is added only when id already holds a pair.
        /// </summary>
        void AddParam(ref string id, string param, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                string s = $"{(string.IsNullOrEmpty(id)?string.Empty:"|")}{param}={value}";
                id += s;
            }
        }

        /// <summary>
        /// Pairs are always written in this order; SubSiteName "a", Drive "d" and ServerFileId "f"
        /// give "subsitename=a|drive=d|fileid=f".
        /// </summary>
        public string BuildId()
        {
            string id = string.Empty;
            AddParam(ref id, "subsitename", SubSiteName);
            AddParam(ref id, "subsiteid", SubSiteId);
            AddParam(ref id, "drive", Drive);
            AddParam(ref id, "fileid", ServerFileId);
            return id;
        }

        /// <summary>
        /// Resets all four properties, then reads each pair; pieces without '=' and unknown names
        /// are ignored, the value is everything after the first '=' so "fileid=a=b" gives "a=b",
        /// and a repeated name keeps its last value.
        /// </summary>
        public void ParseId(string id, bool forFolder)
        {
            Drive = string.Empty;
            SubSiteName = string.Empty;
            SubSiteId = string.Empty;
            ServerFileId = string.Empty;

            if (id != null && (id.Contains('|') || id.Contains('=')))
            {
                var pList = id.Split('|').ToList();

                foreach (var p in pList)
                {
                    int pos = p.IndexOf('=');
                    if (pos == -1)
                        continue;

                    var Name = p.Substring(0, pos);
                    var Value = p.Substring(pos + 1);

                    if (Name == "subsitename")
                        SubSiteName = Value;
                    else if (Name == "subsiteid")
                        SubSiteId = Value;
                    else if (Name == "drive")
                        Drive = Value;
                    else if (Name == "fileid")
                        ServerFileId = Value;
                }
            }
            else
            {
                // A bare id, or null, becomes the file id unchanged.
                ServerFileId = id;
            }

            // A folder must match a Folder ID
            if (string.IsNullOrEmpty(ServerFileId) & forFolder)
                ServerFileId = "root";
        }
    }
}
