/*
 * String names for the two upload modes, direct and session.
 */
namespace AlraLix.Contracts.Spatial;

public static class ObjectUploadModes
{
    public const string Direct = "direct";
    public const string Session = "session";
}
