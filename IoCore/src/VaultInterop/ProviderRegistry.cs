/*
 * Declares an abstract registry whose one abstract member is Describe, while its static helpers
 * and its factory always throw VaultException.
 */
namespace VaultInterop {
internal abstract class ProviderRegistry {
public abstract string Describe();
public static void Reject(bool value) {throw new VaultException("Not supported.");}
public static void RejectValue(object value) {throw new VaultException("Not supported.");}
public static ProviderRegistry CreateDefault() {throw new VaultException("Not supported.");}}}
