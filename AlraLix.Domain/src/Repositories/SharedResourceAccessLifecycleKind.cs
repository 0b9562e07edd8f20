/*
 * The two lifecycle actions for shared resource access: activate and revoke.
 */
using AlraLix.Domain.Entities;
namespace AlraLix.Domain.Repositories;
public enum SharedResourceAccessLifecycleKind
{ Activate, Revoke }
