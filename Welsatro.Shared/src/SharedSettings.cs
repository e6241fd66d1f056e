/*
 * Checks shared settings: when an ApplicationInsights section is present, its own data annotations
 * are validated across all properties and any failures are returned, while an absent section
 * yields no errors.
 */
using System.ComponentModel.DataAnnotations;

namespace Welsatro.Shared;

public class SharedSettings : IValidatableObject
{
    public ApplicationInsightsOptions? ApplicationInsights { get; set; }

    public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        var results = new List<ValidationResult>();

        if (ApplicationInsights is not null)
        {
            Validator.TryValidateObject(ApplicationInsights, new ValidationContext(ApplicationInsights), results, true);
        }

        return results;
    }
}

public class ApplicationInsightsOptions
{
    public string? ConnectionString { get; set; }
}
