/*
 * A logger provider that forwards warning-and-above entries from worker categories to the worker
 * API as process events. Entries wait in a bounded in-memory queue and are sent one at a time by a
 * single flush loop. Nothing is sent until SetTarget supplies an API client and a non-empty worker
 * id, so entries logged before then just accumulate. A failed send puts the entry back and stops
 * the loop until the next log call or SetTarget starts another.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;

namespace AlraLix.Worker.Services;

public sealed class WorkerProcessLogPublisher : ILoggerProvider
{
    private const int MaxBufferedEntries = 500;
    private const int MaxMessageLength = 8000;
    private static readonly TimeSpan SendTimeout = TimeSpan.FromSeconds(5);

    private readonly ConcurrentQueue<WorkerProcessLogEntry> _entries = new();
    private readonly object _targetLock = new();

    private IWorkerApiClient? _apiClient;
    private Guid _workerId;
    /// <summary>
    /// Queue length, tracked with Interlocked operations and used for the size cap.
    /// </summary>
    private int _entryCount;
    /// <summary>
    /// Holds 1 while a flush runs; it is swapped with Interlocked.Exchange so only one loop sends
    /// at a time.
    /// </summary>
    private int _flushing;
    private bool _disposed;

    public ILogger CreateLogger(string categoryName)
    {
        return new PublisherLogger(this, categoryName);
    }

    public void SetTarget(IWorkerApiClient apiClient, Guid workerId)
    {
        // An empty id is ignored and any earlier target stays, since GetTarget treats an empty id
        // as no target.
        if (workerId == Guid.Empty)
        {
            return;
        }

        lock (_targetLock)
        {
            _apiClient = apiClient;
            _workerId = workerId;
        }

        // Starts sending whatever was buffered while no target was set.
        TriggerFlush();
    }

    public void ClearTarget()
    {
        lock (_targetLock)
        {
            _apiClient = null;
            _workerId = Guid.Empty;
        }
    }

    private void Publish(LogLevel logLevel, string categoryName, EventId eventId, Exception? exception, string message)
    {
        // Only Warning and above pass, and entries with event id 1000 are dropped too.
        if (_disposed || logLevel < LogLevel.Warning || eventId.Id == 1000)
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(message) && exception is null)
        {
            return;
        }

        if (!IsWorkerCategory(categoryName))
        {
            return;
        }

        // A message and exception are joined on a new line; an exception with no message uses its
        // ToString text.
        string text = exception is null
            ? message
            : string.IsNullOrWhiteSpace(message)
                ? exception.ToString()
                : $"{message}{Environment.NewLine}{exception}";
        // The category prefix is added before trimming, so the 8000-character cap includes it.
        text = TrimMessage($"{categoryName}: {text.Trim()}");

        Enqueue(new WorkerProcessLogEntry(DateTime.UtcNow, ToWorkerEventLevel(logLevel), text));
        TriggerFlush();
    }

    private void Enqueue(WorkerProcessLogEntry entry)
    {
        // Drops the oldest entries while the cap is reached. At 500 queued, one is removed before
        // the new entry goes in, so the count stays at 500.
        while (Volatile.Read(ref _entryCount) >= MaxBufferedEntries && _entries.TryDequeue(out _))
        {
            Interlocked.Decrement(ref _entryCount);
        }

        _entries.Enqueue(entry);
        Interlocked.Increment(ref _entryCount);
    }

    private void TriggerFlush()
    {
        if (_disposed)
        {
            return;
        }

        WorkerProcessLogTarget? target = GetTarget();
        if (target is null)
        {
            return;
        }

        // The flush task is discarded rather than awaited, so the logging caller does not wait for
        // sending to finish.
        _ = FlushAsync(target.Value);
    }

    private async Task FlushAsync(WorkerProcessLogTarget target)
    {
        // If a flush is already running, this call returns at once and leaves the entries to that
        // loop.
        if (Interlocked.Exchange(ref _flushing, 1) == 1)
        {
            return;
        }

        bool failed = false;
        try
        {
            while (!_disposed && _entries.TryDequeue(out WorkerProcessLogEntry entry))
            {
                Interlocked.Decrement(ref _entryCount);
                // The target is re-read for each entry so ClearTarget halts sending mid-flush. The
                // taken entry goes back at the tail, behind newer ones.
                WorkerProcessLogTarget? currentTarget = GetTarget();
                if (currentTarget is null)
                {
                    Enqueue(entry);
                    failed = true;
                    break;
                }

                using CancellationTokenSource timeout = new(SendTimeout);
                try
                {
                    // Each send gets its own five-second token. Any exception, including that
                    // timeout, re-queues the entry at the tail and ends this loop.
                    await currentTarget.Value.ApiClient.AppendWorkerEventAsync(
                        currentTarget.Value.WorkerId,
                        entry.Level,
                        entry.Message,
                        timeout.Token,
                        eventType: "process",
                        occurredAtUtc: entry.OccurredAtUtc);
                }
                catch
                {
                    Enqueue(entry);
                    failed = true;
                    break;
                }
            }
        }
        finally
        {
            // The flag is cleared before the leftover check so the follow-up flush below can take
            // it.
            Interlocked.Exchange(ref _flushing, 0);
        }

        // Entries can arrive after the last dequeue while the flag was still set, so a successful
        // pass starts another for them. After a failure, nothing retries until the next trigger.
        if (!failed && !_entries.IsEmpty)
        {
            WorkerProcessLogTarget? remainingTarget = GetTarget();
            if (remainingTarget is not null)
            {
                _ = FlushAsync(remainingTarget.Value);
            }
        }
    }

    private WorkerProcessLogTarget? GetTarget()
    {
        lock (_targetLock)
        {
            return _apiClient is null || _workerId == Guid.Empty
                ? null
                : new WorkerProcessLogTarget(_apiClient, _workerId);
        }
    }

    private static bool IsWorkerCategory(string categoryName)
    {
        return categoryName.StartsWith("AlraLix.Worker", StringComparison.Ordinal);
    }

    private static string ToWorkerEventLevel(LogLevel level)
    {
        return level switch
        {
            LogLevel.Warning => "warning",
            LogLevel.Error or LogLevel.Critical => "error",
            _ => "info"
        };
    }

    private static string TrimMessage(string message)
    {
        return message.Length <= MaxMessageLength ? message : message[..MaxMessageLength];
    }

    public void Dispose()
    {
        // Blocks new entries and ends a running loop at its next check. Queued entries stay
        // unsent.
        _disposed = true;
        ClearTarget();
    }

    private sealed class PublisherLogger : ILogger
    {
        private readonly WorkerProcessLogPublisher _publisher;
        private readonly string _categoryName;

        public PublisherLogger(WorkerProcessLogPublisher publisher, string categoryName)
        {
            _publisher = publisher;
            _categoryName = categoryName;
        }

        public IDisposable BeginScope<TState>(TState state) where TState : notnull
        {
            return NullScope.Instance;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            // Uses the same threshold as Publish, so callers can skip formatting lower levels.
            return logLevel >= LogLevel.Warning;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            string message = formatter(state, exception);
            _publisher.Publish(logLevel, _categoryName, eventId, exception, message);
        }
    }

    private sealed class NullScope : IDisposable
    {
        public static readonly NullScope Instance = new();

        public void Dispose()
        {
        }
    }

    private readonly record struct WorkerProcessLogEntry(DateTime OccurredAtUtc, string Level, string Message);
    private readonly record struct WorkerProcessLogTarget(IWorkerApiClient ApiClient, Guid WorkerId);
}
