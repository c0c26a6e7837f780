using System;
using System.Text;
using NLog;
using NLog.LayoutRenderers;

namespace USPConf.NLogExtension
{
    /// <summary>
    /// Renders the exception of a log event as indented lines: type and message, then (with
    /// LogStack) the stack trace, then each inner exception one level deeper.
    /// </summary>
    [LayoutRenderer("IndentException")]
    public class IndentExceptionLayoutRenderer : LayoutRenderer
    {
        private const string IndentStep = "    ";

        /// <summary>
        /// Whether stack traces are written under each exception.
        /// </summary>
        public bool LogStack { get; set; } = true;

        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            if (logEvent.Exception != null)
                AppendException(builder, logEvent.Exception, 1);
        }

        private void AppendException(StringBuilder builder, Exception exception, int level)
        {
            string indent = string.Concat(System.Linq.Enumerable.Repeat(IndentStep, level));

            AppendLines(builder, indent, exception.GetType().FullName + ": " + exception.Message);

            if (LogStack && exception.StackTrace != null)
            {
                builder.Append(Environment.NewLine);
                AppendLines(builder, indent + IndentStep, exception.StackTrace);
            }

            // An aggregate lists every inner exception; any other exception has at most one.
            if (exception is AggregateException aggregate)
            {
                foreach (Exception inner in aggregate.InnerExceptions)
                {
                    builder.Append(Environment.NewLine);
                    AppendException(builder, inner, level + 1);
                }
            }
            else if (exception.InnerException != null)
            {
                builder.Append(Environment.NewLine);
                AppendException(builder, exception.InnerException, level + 1);
            }
        }

        private static void AppendLines(StringBuilder builder, string indent, string text)
        {
            string[] lines = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                    builder.Append(Environment.NewLine);

                builder.Append(indent).Append(lines[i].TrimStart());
            }
        }
    }
}
