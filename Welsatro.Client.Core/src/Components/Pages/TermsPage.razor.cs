/*
 * Renders a static terms-and-conditions page, with the browser title from the localizer and all
 * body text from the constants in this class. BuildRenderTree wraps the body in an article and a
 * stack, and BuildContent fills it with a heading, an introduction, the numbered sections and a
 * contact block. AddSection, AddText and AddContactLine each open a region, so the sequence
 * numbers inside every call restart at 0 without clashing. Text turns a plain string into a
 * fragment for these helpers.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Welsatro.Shared.Attributes;

namespace Welsatro.Client.Core.Components.Pages;

[Route("/terms")]
[Route("{culture?}/terms")]
[AppResponseCache(SharedMaxAge = 604800, MaxAge = 300)]
public class TermsPage : AppPageBase
{
    private const string CompanyName = "Brightpath Institute";
    private const string SupportEmail = "support@brightpath.example";
    private const string SupportPhone = "+15550100";
    private const string SupportPhoneDisplay = "+1 555 0100";
    private const string WebsiteUrl = "https://www.brightpath.example";
    private const string WebsiteDisplay = "www.brightpath.example";

    private const string Introduction =
        "These Terms and Conditions (\"Terms\") govern your use of the website and services provided by " + CompanyName + ". By accessing or using our platform, you agree to comply with and be bound by these Terms. If you disagree with any part of the Terms, you must not use this website or our services.";

    /// <summary>
    /// Headings carry their numbers in the text, 1 to 7. The contact and governing-law headings
    /// continue at 8 and 9, so adding or removing an entry here means renumbering those strings by
    /// hand.
    /// </summary>
    private static readonly (string Heading, string Body)[] GeneralSections =
    [
        ("1. Acceptance of Terms",
         "By enrolling in our courses or accessing our materials, you acknowledge that you have read, understood, and agreed to all the policies and terms outlined here and in our Privacy Policy."),
        ("2. Course Access and Validity",
         "All purchased courses are non-transferable and are valid only for the user account that made the purchase. The validity period, access duration, and number of device logins are specified during the time of purchase and must be adhered to strictly."),
        ("3. Intellectual Property",
         "All course content, including but not limited to videos, notes, PDFs, test series, and software, is the intellectual property of " + CompanyName + " and its faculty. Unauthorized copying, sharing, distribution, or reproduction of content in any form is strictly prohibited and may lead to legal action."),
        ("4. Payment & Refund Policy",
         "Fees once paid are non-refundable and non-transferable. " + CompanyName + " does not offer refunds under any circumstances unless explicitly mentioned during a specific promotional offer. Please read all course details and policies carefully before purchasing."),
        ("5. Student Conduct",
         "Users are expected to maintain decorum and not engage in any activity that may harm the reputation of the faculty or the platform. Any misuse of the system or offensive behavior may result in suspension or termination of access without refund."),
        ("6. Limitation of Liability",
         "While we strive to provide accurate and updated content, " + CompanyName + " does not guarantee 100% accuracy or completeness. The academy is not liable for any loss or damage incurred due to reliance on the content provided."),
        ("7. Modification of Terms",
         CompanyName + " reserves the right to revise or update these Terms and Conditions at any time without prior notice. Continued use of the platform after any such changes shall constitute your consent to such changes.")
    ];

    private const string ContactHeading = "8. Contact Us";

    private const string GoverningLawHeading = "9. Governing Law";

    private const string GoverningLawBody =
        "These Terms shall be governed by and construed in accordance with the laws of India. Any disputes arising from or relating to these Terms shall be subject to the exclusive jurisdiction of the courts of Pune, Maharashtra.";

    /// <summary>
    /// Uses the Terms key, unlike the TermsPageTitle key that feeds the browser title below.
    /// </summary>
    protected override string Title => Localizer["Terms"];
    protected override string Subtitle => string.Empty;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, (string)Localizer["TermsPageTitle"])));
        builder.CloseComponent();

        builder.OpenElement(2, "article");
        builder.OpenComponent<BitStack>(3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private static void BuildContent(RenderTreeBuilder builder)
    {
        // Top-level sequence numbers are 0 and 1 for the heading and introduction, then 100 plus
        // the index for the general sections (100 to 106 for the seven entries), then 200 and 300.
        // They stay distinct and ascending only while GeneralSections holds fewer than 100
        // entries.
        AddText(builder, 0, BitTypography.H3, Text("Terms & Conditions"));
        AddText(builder, 1, null, Text(Introduction));

        for (var i = 0; i < GeneralSections.Length; i++)
        {
            AddSection(builder, 100 + i, GeneralSections[i].Heading, Text(GeneralSections[i].Body));
        }

        // Passing the method group as the body puts the contact block inside the same BitText
        // wrapper that string bodies get.
        AddSection(builder, 200, ContactHeading, BuildContactDetails);
        AddSection(builder, 300, GoverningLawHeading, Text(GoverningLawBody));
    }

    /// <summary>
    /// Writes an intro sentence, then email, phone and website lines separated by br elements. The
    /// phone link puts the compact number in its tel: address but shows the spaced form, and only
    /// the website link opens in a new tab.
    /// </summary>
    private static void BuildContactDetails(RenderTreeBuilder builder)
    {
        builder.AddContent(0, "For any questions or concerns about these Terms, please reach out to us at:");
        builder.OpenElement(1, "br");
        builder.CloseElement();
        AddContactLine(builder, 2, "Email:", $"mailto:{SupportEmail}", SupportEmail, null);
        builder.OpenElement(3, "br");
        builder.CloseElement();
        AddContactLine(builder, 4, "Phone:", $"tel:{SupportPhone}", SupportPhoneDisplay, null);
        builder.OpenElement(5, "br");
        builder.CloseElement();
        AddContactLine(builder, 6, "Website:", WebsiteUrl, WebsiteDisplay, "_blank");
    }

    /// <summary>
    /// Each section is a br spacer, an H5 heading and a body with BitText's default typography. All
    /// of it sits inside a region keyed by the caller's sequence, so sections never share sequence
    /// numbers.
    /// </summary>
    private static void AddSection(RenderTreeBuilder builder, int sequence, string heading, RenderFragment body)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "br");
        builder.CloseElement();
        AddText(builder, 1, BitTypography.H5, Text(heading));
        AddText(builder, 2, null, body);
        builder.CloseRegion();
    }

    private static void AddText(RenderTreeBuilder builder, int sequence, BitTypography? typography, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<BitText>(0);
        // With a null typography the parameter is skipped and BitText keeps its own default; the
        // gap at sequence 1 is allowed because sequence numbers need only ascend.
        if (typography.HasValue)
        {
            builder.AddComponentParameter(1, "Typography", typography.Value);
        }
        builder.AddAttribute(2, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits a bold label, a space and a BitLink whose visible text is the display form, which can
    /// differ from the href.
    /// </summary>
    private static void AddContactLine(RenderTreeBuilder builder, int sequence, string label, string href, string text, string? target)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "strong");
        builder.AddContent(1, label);
        builder.CloseElement();
        builder.AddContent(2, " ");
        builder.OpenComponent<BitLink>(3);
        builder.AddComponentParameter(4, "Href", href);
        // Target is set only when given, so links without one keep BitLink's default behaviour.
        if (target is not null)
        {
            builder.AddComponentParameter(5, "Target", target);
        }
        builder.AddAttribute(6, "ChildContent", Text(text));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Returns a lambda that captures the string and adds it as one content frame at sequence 0 of
    /// whichever builder invokes it.
    /// </summary>
    private static RenderFragment Text(string text) => content => content.AddContent(0, text);
}
