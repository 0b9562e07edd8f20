/*
 * Saves a worker's node state as indented web-style JSON at the configured state file path and
 * reads it back. If that path is empty or whitespace, both calls do nothing, and a read returns
 * null.
 */
using AlraLix.Worker.Options;
using System.Text.Json;

namespace AlraLix.Worker.Services;

public class WorkerNodeStateStore : IWorkerNodeStateStore
{
    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web)
    {
        WriteIndented = true
    };

    private readonly WorkerRuntimeOptions _options;

    public WorkerNodeStateStore(WorkerRuntimeOptions options)
    {
        _options = options;
    }

    public async Task<WorkerNodeState?> ReadAsync(CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(_options.StateFilePath) || !File.Exists(_options.StateFilePath))
        {
            return null;
        }

        await using FileStream stream = File.OpenRead(_options.StateFilePath);
        return await JsonSerializer.DeserializeAsync<WorkerNodeState>(stream, JsonOptions, cancellationToken);
    }

    public async Task WriteAsync(WorkerNodeState state, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(_options.StateFilePath))
        {
            return;
        }

        // Creates the parent folder when needed. A bare file name has no directory part, so it is
        // written relative to the current directory.
        string? directoryPath = Path.GetDirectoryName(_options.StateFilePath);
        if (!string.IsNullOrWhiteSpace(directoryPath))
        {
            Directory.CreateDirectory(directoryPath);
        }

        // The state is serialized to a sibling .tmp file and then moved over the target. A failed
        // or cancelled write leaves the previous state file untouched.
        string tempPath = _options.StateFilePath + ".tmp";
        await using (FileStream stream = File.Create(tempPath))
        {
            await JsonSerializer.SerializeAsync(stream, state, JsonOptions, cancellationToken);
        }

        File.Move(tempPath, _options.StateFilePath, overwrite: true);
    }
}
