/*
 * Kebab-case command names for browsing, creating, deleting and validating storage directories on
 * a worker.
 */
namespace AlraLix.Contracts.Workers;

public static class WorkerStorageControlTypes
{
    public const string BrowseStorageDirectory = "browse-storage-directory";
    public const string CreateStorageDirectory = "create-storage-directory";
    public const string DeleteStorageDirectory = "delete-storage-directory";
    public const string ValidateStorageDirectory = "validate-storage-directory";
}
