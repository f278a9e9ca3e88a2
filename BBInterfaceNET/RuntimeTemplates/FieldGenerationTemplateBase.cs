using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BBInterfaceNET.RuntimeTemplates
{
    /// <summary>
    /// Base of the generated template: collects the text it writes, indenting each new line by the
    /// indents pushed so far.
    /// </summary>
    public class FieldGenerationTemplateBase
    {
        private readonly StringBuilder generationEnvironment = new StringBuilder();
        private readonly List<string> indents = new List<string>();
        private bool atLineStart = true;
        private readonly ToStringInstanceHelper toStringHelper = new ToStringInstanceHelper();

        protected StringBuilder GenerationEnvironment
        {
            get { return generationEnvironment; }
        }

        public ToStringInstanceHelper ToStringHelper
        {
            get { return toStringHelper; }
        }

        /// <summary>
        /// The current indent goes before the first text of every line.
        /// </summary>
        public void Write(string textToAppend)
        {
            string[] lines = textToAppend.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    GenerationEnvironment.Append('\n');
                    atLineStart = true;
                }
                // A line with no text, or only the '\r' of a "\r\n", takes no indent.
                if (lines[i].TrimEnd('\r').Length > 0)
                {
                    if (atLineStart)
                        GenerationEnvironment.Append(string.Concat(indents));
                    atLineStart = false;
                }
                GenerationEnvironment.Append(lines[i]);
            }
        }

        public void WriteLine(string textToAppend)
        {
            Write(textToAppend);
            Write(Environment.NewLine);
        }

        public void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(CultureInfo.CurrentCulture, format, args));
        }

        public void PushIndent(string indent)
        {
            indents.Add(indent);
        }

        public void PopIndent()
        {
            indents.RemoveAt(indents.Count - 1);
        }

        /// <summary>
        /// Turns the values put into the template into text.
        /// </summary>
        public class ToStringInstanceHelper
        {
            public string ToStringWithCulture(object objectToConvert)
            {
                return Convert.ToString(objectToConvert, CultureInfo.InvariantCulture);
            }
        }
    }
}
