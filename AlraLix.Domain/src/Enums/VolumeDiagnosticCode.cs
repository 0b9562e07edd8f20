/*
 * Diagnostic codes a volume calculation can report, explicitly numbered from 0 to 18.
 * NonFiniteCoordinate is zero and so is the default value, and DigestMismatch here is 13.
 */
namespace AlraLix.Domain.Enums;

public enum VolumeDiagnosticCode
{
    NonFiniteCoordinate = 0,
    InvalidIndex = 1,
    DuplicateTriangle = 2,
    DegenerateTriangle = 3,
    InvalidFootprint = 4,
    SelfIntersectingFootprint = 5,
    InsufficientArea = 6,
    InvalidTransform = 7,
    UnsupportedUnit = 8,
    CoverageGap = 9,
    OverlappingSurface = 10,
    DisconnectedSurface = 11,
    NonSingleValuedSurface = 12,
    DigestMismatch = 13,
    UnsupportedSchema = 14,
    InputLimitExceeded = 15,
    ProcessingTimeout = 16,
    ArtifactUnavailable = 17,
    EvidenceWriteFailed = 18,
}
