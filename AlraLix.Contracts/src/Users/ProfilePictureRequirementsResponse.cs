/*
 * Limits and output settings for profile picture uploads: byte, dimension and pixel caps, output
 * and minimum crop sizes, and accepted content types. The crop ratio defaults to 1:1, so crops are
 * square unless set otherwise.
 */
namespace AlraLix.Contracts.Users;

public class ProfilePictureRequirementsResponse
{
    public bool Enabled { get; set; }
    public long MaxUploadBytes { get; set; }
    public int MaxWidth { get; set; }
    public int MaxHeight { get; set; }
    public long MaxPixels { get; set; }
    public int OutputSize { get; set; }
    public int MinCropSize { get; set; }
    public int CropAspectRatioX { get; set; } = 1;
    public int CropAspectRatioY { get; set; } = 1;
    public IReadOnlyList<string> SupportedContentTypes { get; set; } = [];
}
