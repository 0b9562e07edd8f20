namespace AlraLix.Domain.Services;

/// <summary>
/// A triangle emitted by the model geometry decoder, given by its three vertices A, B and C.
///
/// Every vertex must be expressed in the adapter's declared source CRS axis order and
/// unit.
/// </summary>
public readonly record struct ModelGeometrySidecarTriangle(
    float AX,
    float AY,
    float AZ,
    float BX,
    float BY,
    float BZ,
    float CX,
    float CY,
    float CZ);
