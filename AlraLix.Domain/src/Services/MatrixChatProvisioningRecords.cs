/*
 * Immutable records carry the input and output of provisioning a chat context: requests name its
 * channels and either several members or one, and results return a space room id plus pairs of
 * channel id and room id.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Services;

public sealed record MatrixChatProvisioningRequest(
    ChatContext Context,
    IReadOnlyList<ChatChannel> Channels,
    IReadOnlyList<MatrixChatProvisioningMember> Members);

public sealed record MatrixChatProvisioningMember(
    Guid UserId,
    string MatrixUserId,
    string Localpart,
    string? DisplayName);

public sealed record MatrixChatProvisioningResult(
    string SpaceRoomId,
    IReadOnlyList<MatrixChatProvisioningChannelResult> Channels);

public sealed record MatrixChatProvisioningChannelResult(
    Guid ChannelId,
    string RoomId);

public sealed record MatrixChatEnsureMembershipRequest(
    ChatContext Context,
    IReadOnlyList<ChatChannel> Channels,
    MatrixChatProvisioningMember Member);

/// <summary>
/// Same shape as the provisioning result, with an added flag that reports membership.
/// </summary>
public sealed record MatrixChatEnsureMembershipResult(
    string SpaceRoomId,
    IReadOnlyList<MatrixChatProvisioningChannelResult> Channels,
    bool MembershipEnsured);
