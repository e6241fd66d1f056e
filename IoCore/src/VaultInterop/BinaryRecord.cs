/*
 * Abstract record base whose GetBytes ignores its adapter and always returns null.
 */
using IoCore;
namespace VaultInterop{
internal abstract class BinaryRecord {
internal byte[] GetBytes(StreamAdapter iterable) {return null;}}}
