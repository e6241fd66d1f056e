// Stand-in for Bit.Butil's Cookie: the client injects it but calls none of its members, so it holds none.
using Microsoft.JSInterop;

namespace Bit.Butil;

public class Cookie(IJSRuntime js) : ButilBase(js);
