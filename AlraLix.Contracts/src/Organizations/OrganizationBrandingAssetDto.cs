/*
 * An empty organization contract class with no members declared.
 */
namespace AlraLix.Contracts.Organizations;

public class OrganizationBrandingAssetDto
{
}
