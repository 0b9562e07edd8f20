/*
 * Background task kinds with explicit numbers starting at 1, so 0 matches no member; reordering
 * lines leaves each value unchanged, and a new kind needs an unused number.
 */
namespace AlraLix.Domain.Enums;

public enum BackgroundTaskType
{
	BundleZipCleanupAll = 1,
	DocumentFolderZip = 2,
	SearchIndexDocument = 3,
	SearchBackfillDocuments = 4,
	ChatSyncContext = 5,
	BundleArchiveImport = 6,
	ReportGeneratePdf = 7,
	SearchBackfillAssets = 8,
	SearchSyncAsset = 9,
	GenerateDocumentThumbnail = 10,
	OrganizationDerivedProvisioning = 11,
	CalculateAnnotationVolume = 12,
	FinalizeObjectUploadSession = 13,
	IndexArtifactImageMetadata = 14,
	IndexModelSpatialData = 15,
}
