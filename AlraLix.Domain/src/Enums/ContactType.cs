namespace AlraLix.Domain.Enums;

/// <summary>
/// Categorises the type of a contact within a location.
/// </summary>
public enum ContactType
{
	/// <summary>
	/// A client contact.
	/// </summary>
	Client = 0,

	/// <summary>
	/// A property manager contact.
	/// </summary>
	PropertyManager = 1,

	/// <summary>
	/// A subcontractor contact.
	/// </summary>
	Subcontractor = 2,

	/// <summary>
	/// An architect contact.
	/// </summary>
	Architect = 3,

	/// <summary>
	/// A facility manager contact.
	/// </summary>
	FacilityManager = 4,

	/// <summary>
	/// A contact that does not fit any of the predefined categories.
	/// </summary>
	Other = 5
}
