/*
 * Abstract record type that only inherits BinaryRecord and adds no members.
 */
namespace VaultInterop{
internal abstract class Record:BinaryRecord{}}
