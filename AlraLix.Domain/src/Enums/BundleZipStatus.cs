/*
 * Preparation states of a bundle zip, with None as the zero default.
 */
namespace AlraLix.Domain.Enums;

public enum BundleZipStatus
{
	None = 0,
	Queued = 1,
	Preparing = 2,
	Ready = 3,
	Failed = 4
}
