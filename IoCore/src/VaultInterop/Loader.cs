/*
 * Static loader stubs: Save ignores its arguments, and both open methods always return null.
 */
namespace VaultInterop {
internal class Loader {
public static void Save(Record record, byte[] data) {}
public static BinaryRecord OpenReader(string name) {return null;}
public static Record OpenRecord(string name) {return null;}}}
