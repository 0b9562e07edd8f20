/*
 * xUnit checks of contract helpers. They cover checkpoint exclusion normalization and subtree
 * matching, worker lifecycle stage and stage event type recognition, and validation of a location
 * update request, both through the DataAnnotations Validator and through its own Validate method.
 */
using System.ComponentModel.DataAnnotations;
using AlraLix.Contracts.Spatial;
using AlraLix.Contracts.Workers;

namespace AlraLix.Tests;

public class ContractsTests
{
    [Fact]
    public void CheckpointExclusionsAreNormalizedSortedAndMatchTheirSubtrees()
    {
        // Backslashes become slashes, the trailing slash is dropped and the result is sorted, so
        // "out\\tmp/" becomes "out/tmp", which sorts after "cache".
        IReadOnlyList<string> exclusions = PipelineCheckpointExclusionPaths.Normalize(["out\\tmp/", "cache"]);

        Assert.Equal(["cache", "out/tmp"], exclusions);
        HashSet<string> set = [.. exclusions];
        // An entry covers itself and paths below it by whole segments, so "cached/a.bin" is not
        // under "cache".
        Assert.True(PipelineCheckpointExclusionPaths.IsExcluded("out/tmp/a.bin", set));
        Assert.True(PipelineCheckpointExclusionPaths.IsExcluded("cache", set));
        Assert.False(PipelineCheckpointExclusionPaths.IsExcluded("cached/a.bin", set));
        // A null input gives an empty list rather than an exception.
        Assert.Empty(PipelineCheckpointExclusionPaths.Normalize(null));
    }

    /// <summary>
    /// The cases are in order: rooted, leading space, a dot segment, an empty segment and a
    /// drive-relative path.
    /// </summary>
    [Theory]
    [InlineData("/abs")]
    [InlineData(" padded")]
    [InlineData("a/../b")]
    [InlineData("a//b")]
    [InlineData("C:temp")]
    public void CheckpointExclusionsRefuseRootedPaddedAndDotSegmentPaths(string path)
    {
        Assert.Throws<ArgumentException>(() => PipelineCheckpointExclusionPaths.Normalize([path]));
    }

    [Fact]
    public void CheckpointExclusionsRefuseDuplicatesAfterNormalizationAndTooMany()
    {
        // "a\\b/" normalizes to "a/b", so the duplicate is detected only after normalization.
        Assert.Throws<ArgumentException>(() => PipelineCheckpointExclusionPaths.Normalize(["a/b", "a\\b/"]));
        // 257 distinct entries throw; the test does not show which smaller count is still
        // accepted.
        Assert.Throws<ArgumentException>(() => PipelineCheckpointExclusionPaths.Normalize(Enumerable.Range(0, 257).Select(i => $"p{i}")));
    }

    [Fact]
    public void LifecycleStagesAreRecognizedExactlyAndIndexed()
    {
        Assert.True(WorkerLifecycleStageKeys.IsWorkerLifecycleStage(WorkerLifecycleStageKeys.UploadOutput));
        // Stage keys match exactly, so the uppercase form is rejected.
        Assert.False(WorkerLifecycleStageKeys.IsWorkerLifecycleStage("PIX.worker.upload"));
        Assert.True(WorkerLifecycleStageKeys.IsRunningPipelineStage("pix.worker.running"));
        // The upload stage has index 2; an unknown key gives null rather than -1.
        Assert.Equal(2, WorkerLifecycleStageKeys.GetIndex("pix.worker.upload"));
        Assert.Null(WorkerLifecycleStageKeys.GetIndex("pix.worker.other"));
        // Event types accept "Stage_Started" despite its mixed case, while "stage_paused" is not a
        // supported type.
        Assert.True(JobStageEventTypes.IsSupported("Stage_Started"));
        Assert.False(JobStageEventTypes.IsSupported("stage_paused"));
    }

    [Fact]
    public void LocationUpdateValidationReportsEachBadFieldByName()
    {
        // Each field breaks one rule: Name is blank, latitude is above 90, longitude is NaN and
        // altitude is infinite.
        UpdateSpatialLocationRequest request = new() { Name = "  ", Latitude = 91, Longitude = double.NaN, Altitude = double.PositiveInfinity };

        List<ValidationResult> results = [];
        Assert.False(Validator.TryValidateObject(request, new ValidationContext(request), results, validateAllProperties: true));

        // One error per field, each naming only its own property and in this exact order.
        Assert.Equal(["Name", "Latitude", "Longitude", "Altitude"], results.Select(result => result.MemberNames.Single()));
    }

    [Fact]
    public void LocationUpdateValidationAcceptsOmittedAndBoundaryValues()
    {
        // Name is omitted, and the boundary values -90 and 180 are accepted.
        UpdateSpatialLocationRequest request = new() { Latitude = -90, Longitude = 180, Altitude = -30.5 };

        Assert.Empty(request.Validate(new ValidationContext(request)));
    }
}
