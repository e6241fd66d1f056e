/*
 * Holds a list of Analytics records. Its source-generated JSON context is registered for
 * List<AnalyticsList> and nested in the shared partial AnalyticsJsonSerializerContext.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Analytics
{
    public partial class AnalyticsJsonSerializerContext
    {
        [JsonSerializable(typeof(List<AnalyticsList>))]
        public partial class AnalyticsListJsonContext : JsonSerializerContext;
    }
    public class AnalyticsList
    {
        public List<Analytics> Data { get; set; }
    }
}
