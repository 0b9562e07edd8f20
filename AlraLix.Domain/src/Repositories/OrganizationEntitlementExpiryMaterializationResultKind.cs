/*
 * Three outcomes of materializing an entitlement expiry: done now, already done, or not due
 * anymore.
 */
using System.Text.Json;
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;
namespace AlraLix.Domain.Repositories;
public enum OrganizationEntitlementExpiryMaterializationResultKind
{ Materialized, AlreadyMaterialized, NoLongerDue }
