/*
 * Kinds of change reported for an activity: registered, modified or deleted.
 */
namespace Telbezo.Palplus.Base {
	public enum ActivityChangedType {
		ActivityRegistered,
		ActivityModified,
		ActivityDeleted,
	}
}
