/*
 * Delegate that hands out an AsyncServiceScope. The caller disposes the scope asynchronously,
 * which releases the scoped services it resolved.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Welsatro.Shared.Services;

public delegate AsyncServiceScope RootServiceScopeProvider();
