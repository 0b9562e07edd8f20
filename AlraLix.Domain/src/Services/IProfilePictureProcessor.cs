/*
 * Sanitizes an uploaded profile picture stream using its original file name, declared content
 * type, a crop and global settings.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Services;

public interface IProfilePictureProcessor
{
    Task<SanitizedProfilePicture> SanitizeAsync(
        Stream input,
        string originalFileName,
        string declaredContentType,
        ProfilePictureCrop crop,
        GlobalSettings settings,
        CancellationToken cancellationToken = default);
}
