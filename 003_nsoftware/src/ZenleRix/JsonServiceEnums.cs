namespace nsoftware.ZenleRix
{
	// Enumerations of the JSON-service components (members as the wrappers and connectors use them;
	// the values are the ones the cores use).
	public enum DropboxAccountTypes { atBasic = 0, atBusiness = 2 }
	public enum DropboxDownloadTypes { ddtFileContent = 0 }
	public enum DropboxEncryptionAlgorithms { eaAES = 0 }
	public enum DropboxLinkedResourceTypes { lrtFile = 0 }
	public enum DropboxResourceAccessTypes { atUnrestricted = 0, ratViewer = 1, ratViewerNoComment = 4 }
	public enum DropboxResourceTypes { drtFile = 0, rtFolder = 1 }
	public enum DropboxSearchKinds { dskActive = 0 }
	public enum DropboxSharedLinkVisibilities { lvPublic = 0 }
	public enum CSAuthMechanisms { camNone = 0 }
	public enum GDriveChangeTypes { ctFile = 0 }
	public enum GDrivePermissionModOps { moNone = 0 }
	public enum GDrivePermissionRoles { prReader = 0 }
	public enum GDrivePermissionTypes { ptUser = 0 }
	public enum GDriveResourceTypes { gdrtFile = 0 }
	public enum GoogledriveEncryptionAlgorithms { eaAES = 0 }
	public enum GoogledriveListResourcesScopes { lrsUser = 0 }
}
