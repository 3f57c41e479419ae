/*
 * Exception for a template that failed to compile. Its message lists each compiler error's text as
 * a numbered reason under a fixed heading, and Errors holds the same errors as a read-only list.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;

namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    public class CTemplateException : Exception
    {

        public CTemplateException(CompilerErrorCollection errors)
            : base(GetCompilerErrorAsString(errors))
        {
            // Copied into a new list, so later changes to the passed collection do not show in
            // Errors.
            var myErrors = new List<CompilerError>();
            foreach (CompilerError error in errors)
            {
                myErrors.Add(error);
            }
            Errors = new ReadOnlyCollection<CompilerError>(myErrors);
        }
        public ReadOnlyCollection<CompilerError> Errors { get; private set; }

        /// <summary>
        /// Numbering starts at 1, so two errors give "Reason 1 =&gt; ..." and "Reason 2 =&gt; ...";
        /// an empty collection yields only the heading and separator lines. Warnings in the
        /// collection are listed too, since nothing is filtered.
        /// </summary>
        public static string GetCompilerErrorAsString(CompilerErrorCollection errors)
        {
           string errors2 = "";
                    System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                    buffer.AppendLine("Unable to Compile Template, Reasons; ");
                    buffer.AppendLine("=========================================================");
                    int i = 0;
                    foreach (CompilerError err in errors)
                    {
                        i++;
                        buffer.AppendLine("Reason " + Convert.ToString(i) + " => " + err.ErrorText);
                    }
                    errors2 = buffer.ToString();
                    buffer.Clear();
                    buffer = null;
                    return errors2;
        }
    }
    
}
