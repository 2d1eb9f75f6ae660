namespace WebDrive.API
{
    /// <summary>
    /// Install-time settings read from appsetup.json (or appsetup.ini) in the defaults folder.
    /// </summary>
    public class AppSetup
    {
        public string RegCode { get; set; }
        public bool LicenseActivate { get; set; }
        public string UIDisableList { get; set; }
        public string DefaultsFolder { get; set; }
    }
}
