/*
 * Adds a BitChoiceGroup to a Blazor render tree, letting its item and value types be inferred from
 * the arguments. It opens the component, adds eight named parameters, then closes it.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components.Rendering;
using Welsatro.Client.Core.Components.Pages.Exams.ExamPage2;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
namespace __Blazor.Welsatro.Client.Core.Components.Pages.Exams.ExamPage2
{
    internal static class TypeInference
    {
        /// <summary>
        /// TItem must be a reference type, and each __seqN is the sequence number for the matching
        /// __argN.
        /// </summary>
        public static void CreateBitChoiceGroup_0<TItem, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::Bit.BlazorUI.BitChoiceGroupNameSelectors<TItem, TValue> __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TItem> __arg1, int __seq2, global::Bit.BlazorUI.BitChoiceGroupClassStyles __arg2, int __seq3, TValue __arg3, int __seq4, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg4, int __seq5, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg5, int __seq6, global::Microsoft.AspNetCore.Components.RenderFragment<TItem> __arg6, int __seq7, global::Microsoft.AspNetCore.Components.RenderFragment<TItem> __arg7) where TItem : class
        {
            __builder.OpenComponent<global::Bit.BlazorUI.BitChoiceGroup<TItem, TValue>>(seq);
            __builder.AddComponentParameter(__seq0, "NameSelectors", __arg0);
            __builder.AddComponentParameter(__seq1, "Items", __arg1);
            __builder.AddComponentParameter(__seq2, "Classes", __arg2);
            // Value, ValueChanged and ValueExpression together form a two-way binding: the current
            // value, the change callback, and an expression naming the bound member.
            __builder.AddComponentParameter(__seq3, "Value", __arg3);
            __builder.AddComponentParameter(__seq4, "ValueChanged", __arg4);
            __builder.AddComponentParameter(__seq5, "ValueExpression", __arg5);
            __builder.AddComponentParameter(__seq6, "ItemPrefixTemplate", __arg6);
            __builder.AddComponentParameter(__seq7, "ItemLabelTemplate", __arg7);
            // Every parameter must be added between the open and this close.
            __builder.CloseComponent();
        }
    }
}
