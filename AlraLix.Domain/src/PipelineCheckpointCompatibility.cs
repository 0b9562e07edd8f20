/*
 * Decides whether a saved pipeline checkpoint can be reused for a job run with a chosen script. A
 * checkpoint whose recorded version is not numeric, or is newer than the script, is rejected. At
 * the same version the script id and image digest must also match. Pipeline names, runtime
 * contract, input ids and SHA-256 fingerprints of the job's parameters and input identity,
 * recomputed from the job, must all agree.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain;

public static class PipelineCheckpointCompatibility
{
    public static bool IsCompatible(Job job, PipelineScript selectedScript, PipelineCheckpoint checkpoint)
    {
        // NumberStyles.None accepts plain digits only, so values such as "+3", " 3" or "3.0" fail
        // to parse and reject the checkpoint.
        if (!int.TryParse(checkpoint.PipelineVersion, NumberStyles.None, CultureInfo.InvariantCulture, out var jobVersion)
            || selectedScript.Version < jobVersion)
        {
            return false;
        }

        // When the script is newer this check is skipped, so a version 3 checkpoint can still
        // match a version 4 script with a different id or digest.
        if (selectedScript.Version == jobVersion
            && (checkpoint.PipelineScriptId != selectedScript.Id
                || !string.Equals(checkpoint.ImageDigest, selectedScript.ImageDigest, StringComparison.OrdinalIgnoreCase)))
        {
            return false;
        }

        // A null ParametersJson hashes the same as an empty string.
        var parameterFingerprint = Hash(job.ParametersJson ?? string.Empty);
        // The "N" format writes each Guid as 32 hex digits without hyphens, joined by '|' with the
        // byte estimate.
        var inputFingerprint = Hash(
            $"{job.InputBundleId:N}|{job.InputArtifactId:N}|{job.EstimatedInputBytes}");
        return string.Equals(checkpoint.Pipeline, selectedScript.Pipeline, StringComparison.OrdinalIgnoreCase)
            && string.Equals(checkpoint.Pipeline, job.Pipeline, StringComparison.OrdinalIgnoreCase)
            && string.Equals(checkpoint.RuntimeContractVersion, selectedScript.RuntimeContractVersion, StringComparison.Ordinal)
            && checkpoint.InputBundleId == job.InputBundleId
            && checkpoint.InputArtifactId == job.InputArtifactId
            && string.Equals(checkpoint.ParameterFingerprint, parameterFingerprint, StringComparison.Ordinal)
            && string.Equals(checkpoint.InputFingerprint, inputFingerprint, StringComparison.Ordinal);
    }

    /// <summary>
    /// The result is 64 lowercase hex characters, and the comparisons above are ordinal, so stored
    /// fingerprints must also be lowercase.
    /// </summary>
    private static string Hash(string value)
        => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
}
