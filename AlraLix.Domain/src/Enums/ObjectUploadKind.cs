/*
 * Kinds of object upload; ClusterDocument is zero, so it is the default value.
 */
namespace AlraLix.Domain.Enums;

public enum ObjectUploadKind
{
    ClusterDocument = 0,
    LocationDocument = 1,
    OrganizationDocument = 2,
    BundleFile = 3,
    BundleFiles = 4,
    BundleArchive = 5,
    VolumeCalculationInput = 6,
}
