/*
 * Phone number categories, serialized by name; Work is zero and the default.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Users;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PhoneNumberCategoryDto
{
    Work = 0,
    Private = 1,
    Mobile = 2,
    Landline = 3,
    Other = 4
}
