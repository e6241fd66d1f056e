/*
 * Holds one process-wide environment name, which stays Production until Set replaces it. The Is
 * checks use exact, case-sensitive equality, so "development" does not count as Development.
 */
namespace Welsatro.Shared.Services;

public static class AppEnvironment
{
    public static string Current { get; private set; } = "Production";
    
    private const string DEV = "Development";
    private const string STAGING = "Staging";
    private const string PROD = "Production";

    public static bool IsDev() => Is(DEV);
    public static bool IsProd() => Is(PROD);
    public static bool IsStaging() => Is(STAGING);
    public static bool Is(string name) => Current == name;
    
    public static void Set(string name)
    {
        Current = name;
    }
}
