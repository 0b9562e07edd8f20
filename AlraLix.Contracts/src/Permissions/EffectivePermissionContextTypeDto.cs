/*
 * Context kinds for effective-permission queries, serialized by name; Job is 6, leaving 5
 * unassigned.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum EffectivePermissionContextTypeDto
{
    Organization = 0,
    Cluster = 1,
    Location = 2,
    Document = 3,
    Bundle = 4,
    Job = 6,
}
