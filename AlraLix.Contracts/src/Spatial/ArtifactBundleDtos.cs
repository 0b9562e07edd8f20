/*
 * Bundle types, implicitly numbered Upload 0 and Model 1, and zip preparation states.
 */
namespace AlraLix.Contracts.Spatial;

using AlraLix.Contracts.Users;

public enum ArtifactBundleTypeDto
{
    Upload,
    Model
}

public enum BundleZipPreparationStatusDto
{
    None = 0,
    Queued = 1,
    Preparing = 2,
    Ready = 3,
    Failed = 4
}
