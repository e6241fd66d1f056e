/*
 * Renders the exam-taking screen: a header with timer and counters, the current question with any
 * shared passage, answer controls chosen by question type, a side panel listing questions and
 * sections, a footer of navigation buttons, and several modal dialogs. The markup reads page state
 * such as currentQuestion, currentQuestionOptions, inputs, textFieldValues and the dialog flags.
 * Each user action is wired back to a handler method on the page, which changes that state and
 * triggers the next render. Child components report through EventCallback parameters. References
 * to the header, footer, sections list, confirm box and blocking dialog are captured into fields
 * so handlers can call them after render.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Bit.BlazorUI;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Client.Core.Components.Layout;
using System.Runtime.InteropServices.JavaScript;

namespace Welsatro.Client.Core.Components.Pages.Exams;

[Route("/exam")]
[Route("{culture?}/exam")]
[Route("/exam/{ExamId:guid?}")]
[Route("{culture?}/exam/{ExamId:guid?}")]
public partial class ExamPage : ExamPageBase
{
    /// <summary>
    /// Rebuilds the whole page tree on every render. Blazor diffs the new frames against the
    /// previous ones, matching them by the literal sequence numbers passed to each call. Those
    /// numbers must stay fixed per source position and must not be computed from data; repeated
    /// numbers inside loops are expected. Every OpenElement or OpenComponent needs its matching
    /// Close call in the same nesting order, or the frame tree is malformed.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Sets the browser tab title through the PageTitle component, using the localized
        // ExamPageTitle resource; TypeCheck only asserts at build time that the value is a string.
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Web.PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddContent(2, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Localizer["ExamPageTitle"]));
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        // The main element wraps everything down to the footer, since it closes right after
        // ExamFooter. The header, question area, side panel and footer are all its children, while
        // the dialogs that follow sit outside it.
        __builder.OpenElement(4, "main");
        __builder.AddAttribute(5, "b-wuz9yf8xcm");
        // The header, with its countdown and submit button, is rendered only for a non-zero
        // duration. While ExamDurationInSeconds is 0, the header, its UpdateTime and submit
        // callbacks, and the examHeaderRef capture are all absent from the tree, and this render
        // does not assign examHeaderRef.
        if (ExamDurationInSeconds != 0)
        {
            __builder.OpenComponent<ExamHeader>(6);
            // Header toggle events go to HandleToggleMenu. The header's current-question count
            // comes from currentQuestionNumber, the same value printed before the question text
            // below.
            __builder.AddComponentParameter(7, "OnToggleMenu", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleToggleMenu)));
            __builder.AddComponentParameter(8, "CurrentQuestionIndex", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(currentQuestionNumber));
            __builder.AddComponentParameter(9, "TotalQuestions", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(totalQuestions));
            __builder.AddComponentParameter(10, "ExamDisplayName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ExamDisplayName));
            __builder.AddComponentParameter(11, "ExamDurationInSeconds", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(ExamDurationInSeconds));
            __builder.AddComponentParameter(12, "OnSubmitButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSubmitButtonClick)));
            // UpdateTime hands an int back to UpdateExamTime, so the header can report its time
            // value to the page. OnSubmitButtonClick shares HandleSubmitButtonClick with the
            // footer's submit button, so both entry points run the same handler.
            __builder.AddComponentParameter(13, "UpdateTime", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, UpdateExamTime)));
            // The reference is assigned when the header instance is attached, so handlers can call
            // into it only after a render that included the header.
            __builder.AddComponentReferenceCapture(14, (__value) => {
                examHeaderRef = (global::Welsatro.Client.Core.Components.Pages.Exams.ExamHeader)__value;
            }
            );
            __builder.CloseComponent();
        }
        // The article holds page-container, which is the parent of both the question section and
        // the side panel that follows it.
        __builder.OpenElement(15, "article");
        __builder.AddAttribute(16, "b-wuz9yf8xcm");
        __builder.OpenElement(17, "div");
        __builder.AddAttribute(18, "class", "page-container");
        __builder.AddAttribute(19, "b-wuz9yf8xcm");
        __builder.OpenElement(20, "section");
        __builder.AddAttribute(21, "class", "question-section");
        __builder.AddAttribute(22, "b-wuz9yf8xcm");
        // The shared passage block appears only when the current question points to common data.
        // The text itself is read from currentQuestionCommonDataDto, so that object must belong to
        // the current question whenever QuestionCommonDataId has a value. currentQuestion is
        // dereferenced here without a null-conditional, so it must be non-null when this line
        // runs.
        if (currentQuestion.QuestionCommonDataId.HasValue) {
            __builder.OpenComponent<global::Bit.BlazorUI.BitScrollablePane>(23);
            __builder.AddComponentParameter(24, "Height", "100%");
            __builder.AddComponentParameter(25, "Class", "pane");
            // The pane takes the full height of its container, and the passage renders inside it,
            // so a long passage scrolls within the pane.
            __builder.AddAttribute(26, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // showFullCommonData is the expanded or collapsed flag, and ToggleCommonData flips
                // it from either button. The expanded view shows the entire passage followed by a
                // Read Less button.
                if (showFullCommonData)
                {
                    __builder2.OpenElement(27, "div");
                    __builder2.AddAttribute(28, "class", "common-data");
                    __builder2.AddAttribute(29, "b-wuz9yf8xcm");
                    // MarkupString inserts CommonData as raw HTML rather than encoded text, so
                    // tags in the passage become real elements.
                    __builder2.AddContent(30, (Microsoft.AspNetCore.Components.MarkupString)(currentQuestionCommonDataDto.CommonData));
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(31, "\r\n                            ");
                    __builder2.OpenElement(32, "div");
                    __builder2.AddAttribute(33, "class", "button-container");
                    __builder2.AddAttribute(34, "b-wuz9yf8xcm");
                    __builder2.OpenElement(35, "button");
                    __builder2.AddAttribute(36, "class", "toggle-button");
                    __builder2.AddAttribute(37, "onclick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ToggleCommonData)));
                    __builder2.AddAttribute(38, "b-wuz9yf8xcm");
                    __builder2.AddContent(39, (string)(Localizer["Read Less"]));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.OpenElement(40, "div");
                    __builder2.AddAttribute(41, "class", "common-data");
                    __builder2.AddAttribute(42, "b-wuz9yf8xcm");
                    // In the collapsed view, the length test counts every character of the raw
                    // string, tags included. For example, a 1,200-character passage shows its
                    // first 500 characters, an ellipsis and a Read More button. A 300-character
                    // passage is shown whole with no button, so it cannot be toggled.
                    if (currentQuestionCommonDataDto.CommonData.Length > 500)
                    {
                        // Substring(0, 500) is taken from the raw markup string, so when the
                        // passage contains tags, fewer than 500 characters of visible text appear.
                        __builder2.AddContent(43, (Microsoft.AspNetCore.Components.MarkupString)(currentQuestionCommonDataDto.CommonData.Substring(0, 500)));
                        __builder2.AddMarkupContent(44, "<span b-wuz9yf8xcm>...</span>\r\n                                    ");
                        __builder2.OpenElement(45, "div");
                        __builder2.AddAttribute(46, "class", "button-container");
                        __builder2.AddAttribute(47, "b-wuz9yf8xcm");
                        __builder2.OpenElement(48, "button");
                        __builder2.AddAttribute(49, "class", "toggle-button");
                        __builder2.AddAttribute(50, "onclick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ToggleCommonData)));
                        __builder2.AddAttribute(51, "b-wuz9yf8xcm");
                        __builder2.AddContent(52, (string)(Localizer["Read More"]));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }
                    else
                    {
                        __builder2.AddContent(53, (Microsoft.AspNetCore.Components.MarkupString)(currentQuestionCommonDataDto.CommonData));
                    }
                    __builder2.CloseElement();
                }
            }
            ));
            __builder.CloseComponent();
            // The divider separates the passage from the question and is emitted only together
            // with the passage.
            __builder.AddMarkupContent(54, "\r\n                    <div class=\"divider\" b-wuz9yf8xcm></div>");
        }
        // The label prints currentQuestionNumber between a Q and a closing parenthesis, for
        // example Q 3 ), directly inside the question section.
        __builder.AddContent(55, "                Q ");
        __builder.AddContent(56, currentQuestionNumber);
        __builder.AddMarkupContent(57, " )\r\n                ");
        __builder.OpenElement(58, "div");
        __builder.AddAttribute(59, "b-wuz9yf8xcm");
        // Fill-in-the-blank text is held pre-split in inputs, and each boundary between two pieces
        // becomes a text field. With three pieces, the output is piece 0, field 0, piece 1, field
        // 1, piece 2, so textFieldValues needs at least inputs.Length - 1 entries. When inputs is
        // null, Length - 1 is null, the comparison is false and no fields are drawn.
        if (currentQuestion?.QuestionType == Welsatro.Shared.Enums.QuestionTypes.FillInTheBlanks) {
            for (int i = 0; i < inputs?.Length - 1; i++) {
                // j is a per-iteration copy of i. The lambdas below run later, and a for loop
                // shares one i across iterations. Without the copy, every callback would see i at
                // its final value and write answers to the wrong slot.
                int j = i;
                __builder.AddContent(60, (Microsoft.AspNetCore.Components.MarkupString)(inputs[i]));
                __builder.OpenComponent<global::Bit.BlazorUI.BitTextField>(61);
                __builder.AddComponentParameter(62, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(textFieldValues[i]));
                // This is a two-way binding. Typing writes the new string into textFieldValues[j],
                // and the next render passes it back in as Value.
                __builder.AddComponentParameter(63, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, ((__value) => { textFieldValues[j] = (string)__value; }), textFieldValues[i]))));
                __builder.AddComponentParameter(64, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<string>>>(() => textFieldValues[j]));
                __builder.CloseComponent();
            }
            // The final piece follows the last field. Last() throws on an empty array, so when
            // inputs is not null it must hold at least one piece.
            __builder.AddContent(65, (Microsoft.AspNetCore.Components.MarkupString)(inputs?.Last()));
        }
        else {
            // Every non-blank question type shows QuestionText as raw HTML.
            __builder.AddContent(66, (Microsoft.AspNetCore.Components.MarkupString)(currentQuestion?.QuestionText));
        }
        __builder.CloseElement();
        // Answer controls are chosen by question type. A null currentQuestion makes the switch
        // value null, which matches no case label. That case, and any type not listed, falls
        // through to default and gets the choice group.
        switch (currentQuestion?.QuestionType) {
            case Welsatro.Shared.Enums.QuestionTypes.MultipleChoice:
            case Welsatro.Shared.Enums.QuestionTypes.SingleChoice:
                // MultipleChoice and SingleChoice both render one checkbox per option. h renumbers
                // each option's Index from 0 in list order on every render. After the loop, Index
                // matches the option's position in currentQuestionOptions.
                int h = 0;
                foreach (var option in currentQuestionOptions) {
                    option.Index = h++;
                    __builder.OpenComponent<global::Bit.BlazorUI.BitCheckbox>(67);
                    // OnChange forwards the option's Id and the new checked state to
                    // CheckboxValueChanged. The ValueChanged binding below stores the same state
                    // in option.IsChecked. A foreach variable is fresh per iteration, so each
                    // lambda keeps its own option.
                    __builder.AddComponentParameter(68, "OnChange", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async e => await CheckboxValueChanged(option.Id, e))));
                    __builder.AddComponentParameter(69, "Style", "margin-top:5px;");
                    __builder.AddComponentParameter(70, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(option.IsChecked));
                    __builder.AddComponentParameter(71, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => option.IsChecked = __value, option.IsChecked))));
                    __builder.AddComponentParameter(72, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<bool>>>(() => option.IsChecked));
                    __builder.AddAttribute(73, "LabelTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                        __builder2.OpenElement(74, "p");
                        __builder2.AddAttribute(75, "style", "font-size:16px;");
                        __builder2.AddAttribute(76, "b-wuz9yf8xcm");
                        // The label shows GetPrefix(option) and the option text, separated by a
                        // space, both inserted as raw HTML.
                        __builder2.AddContent(77, (Microsoft.AspNetCore.Components.MarkupString)(GetPrefix(option)));
                        __builder2.AddContent(78, " ");
                        __builder2.AddContent(79, (Microsoft.AspNetCore.Components.MarkupString)(option.QuestionOptionText));
                        __builder2.CloseElement();
                    }
                    ));
                    __builder.CloseComponent();
                }
                break;
            // Descriptive and FileUpload questions get no answer control from this method; only
            // the question text above is shown.
            case Welsatro.Shared.Enums.QuestionTypes.Descriptive:
            case Welsatro.Shared.Enums.QuestionTypes.FileUpload:
                break;
            default:
                // The default branch renders a choice group bound to a single int. NameSelectors
                // tell it to display QuestionOptionText and to read the value from the Id property
                // and the position from the Index property, both by property name. Index is
                // assigned by the checkbox loop above, not in this branch.
                __builder.OpenComponent<global::Bit.BlazorUI.BitChoiceGroup<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto, int>>(80);
                __builder.AddComponentParameter(81, "NameSelectors", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Bit.BlazorUI.BitChoiceGroupNameSelectors<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto, int>>(new BitChoiceGroupNameSelectors<QuestionOptionDto, int>
                {
                    Text = { Selector = i => i.QuestionOptionText },
                        Value = { Name = nameof(QuestionOptionDto.Id) },
                        Index = nameof(QuestionOptionDto.Index)
                    }));
                // Options is the same currentQuestionOptions list that the checkbox branch
                // iterates.
                __builder.AddComponentParameter(82, "Options", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>>(currentQuestionOptions));
                __builder.AddComponentParameter(83, "ClassStyles", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Bit.BlazorUI.BitChoiceGroupClassStyles>(new BitChoiceGroupClassStyles
                {
                    ItemContainer = "custom-item"
                }));
                // singleOptionSelected holds the Id of the chosen option. Picking another option
                // writes its Id back through ValueChanged, and the next render passes it back as
                // Value.
                __builder.AddComponentParameter(84, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(singleOptionSelected));
                __builder.AddComponentParameter(85, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => singleOptionSelected = __value, singleOptionSelected))));
                __builder.AddComponentParameter(86, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<int>>>(() => singleOptionSelected));
                // Unlike the checkbox label, the prefix here goes through AddContent as plain,
                // encoded text. The option text in ChildContent is still inserted as raw HTML.
                __builder.AddComponentParameter(87, "LabelTemplate", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.RenderFragment<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>>((item) => (__builder2) => {
                    __builder2.OpenElement(88, "span");
                    __builder2.AddAttribute(89, "b-wuz9yf8xcm");
                    __builder2.AddContent(90, GetPrefix(item));
                    __builder2.CloseElement();
                }
                ));
                __builder.AddComponentParameter(91, "ChildContent", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.RenderFragment<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>>((context) => (__builder2) => {
                    __builder2.OpenElement(92, "p");
                    __builder2.AddAttribute(93, "style", "font-size:16px;");
                    __builder2.AddAttribute(94, "b-wuz9yf8xcm");
                    __builder2.AddContent(95, (Microsoft.AspNetCore.Components.MarkupString)(context.QuestionOptionText));
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                break;
        }
        // Closes the question section, so the side panel below is its sibling inside
        // page-container.
        __builder.CloseElement();
        // The side panel exists in two shapes. With sections, it gets a close button and passes
        // the disable flags, the current position and the OnLoad callback to SectionsAndQuestions.
        // Without sections, it gets the sections-panel class and only the navigation and count
        // parameters. Both bind isPanelOpen two-way, so closing the panel writes false back.
        if (hasSections) {
            __builder.OpenComponent<global::Bit.BlazorUI.BitProPanel>(96);
            __builder.AddComponentParameter(97, "HeaderText", "Questions/Sections");
            __builder.AddComponentParameter(98, "ShowCloseButton", true);
            __builder.AddComponentParameter(99, "IsOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(isPanelOpen));
            __builder.AddComponentParameter(100, "IsOpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isPanelOpen = __value, isPanelOpen))));
            __builder.AddAttribute(101, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(102, "<br b-wuz9yf8xcm>\r\n                    ");
                __builder2.OpenElement(103, "div");
                __builder2.AddAttribute(104, "style", "max-width:300px");
                __builder2.AddAttribute(105, "b-wuz9yf8xcm");
                __builder2.OpenComponent<global::Welsatro.Client.Core.Components.Pages.Exams.SectionsAndQuestions>(106);
                // Clicking a question reports an int through OnGoToQuestion to
                // HandleGoToQuestionClick. The counts come from sectionWiseQuestions, which maps
                // each section to its question count.
                __builder2.AddComponentParameter(107, "OnGoToQuestion", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandleGoToQuestionClick)));
                __builder2.AddComponentParameter(108, "TotalNumberOfQuestions", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(totalQuestions));
                __builder2.AddComponentParameter(109, "SectionWiseQuestionsCount", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.Dictionary<global::Welsatro.Shared.Dtos.Exams.ExamSectionDto, int>>(sectionWiseQuestions));
                __builder2.AddComponentParameter(110, "QuestionSet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.ExamSetDto>>(currentQuestionSet));
                __builder2.AddComponentParameter(111, "HasSections", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(hasSections));
                __builder2.AddComponentParameter(112, "DisableOuestions", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(areQuestionsDisabled));
                __builder2.AddComponentParameter(113, "DisableSections", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(isSectionDisabled));
                // OnLoad runs ShowSectionInstructions. CurrentQuestion passes
                // currentQuestionIndex, not the currentQuestionNumber shown in the header and the
                // question label.
                __builder2.AddComponentParameter(114, "OnLoad", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ShowSectionInstructions)));
                __builder2.AddComponentParameter(115, "CurrentQuestion", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(currentQuestionIndex));
                // Whichever panel branch renders assigns sectionRef, so handlers reach the single
                // live SectionsAndQuestions instance.
                __builder2.AddComponentReferenceCapture(116, (__value) => {
                    sectionRef = (global::Welsatro.Client.Core.Components.Pages.Exams.SectionsAndQuestions)__value;
                }
                );
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
        else {
            __builder.OpenComponent<global::Bit.BlazorUI.BitProPanel>(117);
            __builder.AddComponentParameter(118, "Class", "sections-panel");
            __builder.AddComponentParameter(119, "HeaderText", "Questions/Sections");
            __builder.AddComponentParameter(120, "IsOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(isPanelOpen));
            __builder.AddComponentParameter(121, "IsOpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isPanelOpen = __value, isPanelOpen))));
            __builder.AddAttribute(122, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(123, "<br b-wuz9yf8xcm>\r\n                    ");
                __builder2.OpenElement(124, "div");
                __builder2.AddAttribute(125, "style", "max-width:300px");
                __builder2.AddAttribute(126, "b-wuz9yf8xcm");
                __builder2.OpenComponent<global::Welsatro.Client.Core.Components.Pages.Exams.SectionsAndQuestions>(127);
                __builder2.AddComponentParameter(128, "OnGoToQuestion", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandleGoToQuestionClick)));
                __builder2.AddComponentParameter(129, "TotalNumberOfQuestions", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(totalQuestions));
                __builder2.AddComponentParameter(130, "SectionWiseQuestionsCount", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.Dictionary<global::Welsatro.Shared.Dtos.Exams.ExamSectionDto, int>>(sectionWiseQuestions));
                __builder2.AddComponentParameter(131, "QuestionSet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.ExamSetDto>>(currentQuestionSet));
                __builder2.AddComponentParameter(132, "HasSections", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(hasSections));
                __builder2.AddComponentReferenceCapture(133, (__value) => {
                    sectionRef = (global::Welsatro.Client.Core.Components.Pages.Exams.SectionsAndQuestions)__value;
                }
                );
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(134, "\r\n\r\n    ");
        // Each footer button reports an int through its callback. Instructions is read from
        // currentExam without a null check, so currentExam must be set before any render.
        __builder.OpenComponent<ExamFooter>(135);
        __builder.AddComponentParameter(136, "Instructions", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(currentExam.Instructions));
        __builder.AddComponentParameter(137, "OnPreviousButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandlePreviousButtonClick)));
        __builder.AddComponentParameter(138, "OnNextButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandleNextButtonClick)));
        __builder.AddComponentParameter(139, "OnDeselectButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandleDeselectButtonClick)));
        __builder.AddComponentParameter(140, "OnReviewButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandleReviewButtonClick)));
        __builder.AddComponentParameter(141, "OnSubmitButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, HandleSubmitButtonClick)));
        // The footer renders on every pass, so examFooterRef is assigned after the first render.
        __builder.AddComponentReferenceCapture(142, (__value) => {
            examFooterRef = (global::Welsatro.Client.Core.Components.Pages.Exams.ExamFooter)__value;
        }
        );
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(143, "\r\n\r\n");
        // One ConfirmMessageBox is placed on the page and captured into _confirmMessageBox.
        // Handlers open it by reference rather than through a bound flag.
        __builder.OpenComponent<global::Welsatro.Client.Core.Components.Layout.ConfirmMessageBox>(144);
        __builder.AddComponentReferenceCapture(145, (__value) => {
            _confirmMessageBox = (global::Welsatro.Client.Core.Components.Layout.ConfirmMessageBox)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(146, "\r\n");
        // This dialog is blocking and has no cancel or close button. The user can leave it only
        // through OK, which runs HandleBlockDlgAction, or when code sets IsOpenDlg to false.
        // Title, Id and the HTML body SuccessMessage come from page fields, and blockDlg gives
        // handlers a reference to the dialog.
        __builder.OpenComponent<global::Bit.BlazorUI.BitDialog>(147);
        __builder.AddComponentParameter(148, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BlockingDlgTitle));
        __builder.AddComponentParameter(149, "OnOk", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleBlockDlgAction)));
        __builder.AddComponentParameter(150, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BlockingDlgId));
        __builder.AddComponentParameter(151, "IsBlocking", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddComponentParameter(152, "ShowCancelButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
        __builder.AddComponentParameter(153, "ShowCloseButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
        __builder.AddComponentParameter(154, "IsOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsOpenDlg));
        __builder.AddComponentParameter(155, "IsOpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => IsOpenDlg = __value, IsOpenDlg))));
        __builder.AddAttribute(156, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(157, "div");
            __builder2.AddAttribute(158, "style", "padding:10px");
            __builder2.AddAttribute(159, "b-wuz9yf8xcm");
            // SuccessMessage is inserted as raw HTML, so formatted messages keep their tags.
            __builder2.AddContent(160, (Microsoft.AspNetCore.Components.MarkupString)(SuccessMessage));
            __builder2.CloseElement();
        }
        ));
        __builder.AddComponentReferenceCapture(161, (__value) => {
            blockDlg = (global::Bit.BlazorUI.BitDialog)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(162, "\r\n\r\n");
        // This notice is shown while ShowLastQuestionDialog is true. OK runs
        // CloseLastQuestionDialog, and any close writes false back through IsOpenChanged.
        __builder.OpenComponent<global::Bit.BlazorUI.BitDialog>(163);
        __builder.AddComponentParameter(164, "Title", "Last Question");
        __builder.AddComponentParameter(165, "OnOk", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CloseLastQuestionDialog)));
        __builder.AddComponentParameter(166, "ShowCancelButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
        __builder.AddComponentParameter(167, "IsOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ShowLastQuestionDialog));
        __builder.AddComponentParameter(168, "IsOpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ShowLastQuestionDialog = __value, ShowLastQuestionDialog))));
        __builder.AddAttribute(169, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(170, "<div style=\"padding:10px\" b-wuz9yf8xcm>This is the last question!</div>");
        }
        ));
        __builder.CloseComponent();
        // The time-up dialog is in the tree only while isDialog is true. It is blocking and has no
        // OK, cancel or close button, so the user cannot dismiss it. It disappears only when code
        // clears isDialog.
        if (isDialog) {
            __builder.OpenComponent<global::Bit.BlazorUI.BitDialog>(171);
            __builder.AddComponentParameter(172, "Title", "Time's Up!");
            __builder.AddComponentParameter(173, "Message", "Exam Total Time is Exceeded!");
            __builder.AddComponentParameter(174, "IsBlocking", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder.AddComponentParameter(175, "ShowOkButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder.AddComponentParameter(176, "ShowCancelButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder.AddComponentParameter(177, "ShowCloseButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder.AddComponentParameter(178, "IsOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(isDialog));
            __builder.AddComponentParameter(179, "IsOpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isDialog = __value, isDialog))));
            __builder.CloseComponent();
        }
        // The confirmation dialog exists only for manual submission. When isAutoSubmit is true it
        // is removed, so no prompt can appear during an automatic submit. Its OK calls
        // SubmitExamAsync_v2 with false, and isSubmitDlgOpen controls its visibility.
        if (!isAutoSubmit) {
            __builder.OpenComponent<global::Bit.BlazorUI.BitDialog>(180);
            __builder.AddComponentParameter(181, "Title", "Submit Exam");
            __builder.AddComponentParameter(182, "Message", "Do you want to submit the exam?");
            __builder.AddComponentParameter(183, "OnOk", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => {
                await SubmitExamAsync_v2(false);
            }
            )));
            __builder.AddComponentParameter(184, "IsOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(isSubmitDlgOpen));
            __builder.AddComponentParameter(185, "IsOpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isSubmitDlgOpen = __value, isSubmitDlgOpen))));
            __builder.CloseComponent();
        }
        // These are the styles for the choice-group items. custom-item is the class handed to
        // ClassStyles.ItemContainer in the default answer branch, and it supplies the bordered
        // card look and hover colours.
        __builder.AddMarkupContent(186, "<style b-wuz9yf8xcm>\r\n    .custom-item {\r\n        display: flex;\r\n        align-items: start;\r\n        gap: 12px;\r\n        padding: 12px 16px;\r\n        border-radius: 10px;\r\n        border: 1px solid #d0d0d0;\r\n        background-color: #f9f9f9;\r\n        margin-bottom: 10px;\r\n        cursor: pointer;\r\n        transition: background-color 0.2s ease-in-out, border-color 0.2s ease-in-out;\r\n        justify-content: start;\r\n    }\r\n\r\n        .custom-item:hover {\r\n            background-color: #f0f0f0;\r\n            border-color: #b0b0b0;\r\n        }\r\n\r\n        .custom-item p {\r\n            margin: 0;\r\n            font-size: 16px;\r\n            line-height: 1.5;\r\n            color: #333;\r\n        }\r\n\r\n        .custom-item span {\r\n            font-weight: 600;\r\n            font-size: 16px;\r\n            color: #222;\r\n        }\r\n\r\n    .bit-chg-wcr .bit-chg-ilw:after {\r\n        justify-self: start;\r\n        !important align-self: start;\r\n        !important top:20%;\r\n        !important\r\n    }\r\n\r\n    .circle :: before {\r\n        justify-self: start;\r\n        align-self: start;\r\n        top: 20%;\r\n        !important\r\n    }\r\n\r\n</style>");
    }
}
