/*
 * Contact classification enums for the contact's type, the scope it belongs to, and whether it is
 * a direct entry or a user.
 */
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Contacts;

/// <summary>
/// JsonStringEnumConverter writes these enums as member names rather than numbers, so renaming a
/// member changes the JSON.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ContactTypeDto
{
    Client = 0,
    PropertyManager = 1,
    Subcontractor = 2,
    Architect = 3,
    FacilityManager = 4,
    Other = 5
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ContactScopeTypeDto
{
    Organization = 0,
    Cluster = 1,
    Location = 2
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ContactModeDto
{
    Direct = 0,
    User = 1
}
