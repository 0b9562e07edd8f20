/*
 * Storage quota kinds: Document (0) or Bundle (1).
 */
namespace AlraLix.Domain.Enums;

public enum StorageQuotaKind
{
    Document = 0,
    Bundle = 1,
}
