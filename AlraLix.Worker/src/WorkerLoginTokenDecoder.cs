/*
 * Turns a worker login token string into its registration payload. The text after the fixed prefix
 * is read as URL-safe base64 of UTF-8 JSON and deserialized with web defaults. Every failure,
 * whether a bad prefix, bad base64, bad JSON or a null result, surfaces as the same
 * InvalidOperationException.
 */
using AlraLix.Contracts.Workers;
using System.Text;
using System.Text.Json;

namespace AlraLix.Worker.Services;

public static class WorkerLoginTokenDecoder
{
    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

    public static WorkerRegistrationLoginTokenPayload Decode(string value)
    {
        string trimmed = value.Trim();
        if (!trimmed.StartsWith("pixworker1_", StringComparison.Ordinal))
        {
            throw new InvalidOperationException("Worker login token is invalid.");
        }

        string encoded = trimmed["pixworker1_".Length..];
        // Restores standard base64 from the URL-safe form by padding to a multiple of four and
        // mapping '-' and '_' back. For example, 10 characters get two '=' and 8 get none.
        encoded = encoded
            .PadRight(encoded.Length + ((4 - encoded.Length % 4) % 4), '=')
            .Replace('-', '+')
            .Replace('_', '/');

        try
        {
            byte[] bytes = Convert.FromBase64String(encoded);
            return JsonSerializer.Deserialize<WorkerRegistrationLoginTokenPayload>(Encoding.UTF8.GetString(bytes), JsonOptions)
                   ?? throw new InvalidOperationException("Worker login token is invalid.");
        }
        catch (Exception exception) when (exception is FormatException or JsonException)
        {
            throw new InvalidOperationException("Worker login token is invalid.", exception);
        }
    }
}
