/*
 * Contract for objects whose deserialization is completed later from supplied initializing
 * objects.
 */
namespace Telbezo.Palplus.Base {
	public interface IPartialSerialized {
		void CompleteDeserialization(object[] initializingObjects);
	}
}
