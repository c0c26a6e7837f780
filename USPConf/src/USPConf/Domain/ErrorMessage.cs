// ReSharper disable once CheckNamespace

namespace USPConf.Domain
{
    /// <summary>
    /// Carries a title, message and error flag; the + operator combines two results and keeps the
    /// first error.
    /// </summary>
    public class ErrorMessage
    {
        private string title;
        private string message;
        private bool isError;

        public ErrorMessage()
        {
            // The title stays null here, while the message starts empty.
            message = string.Empty;
            isError = false;
        }

        public ErrorMessage(string title, string message, bool isError)
        {
            this.title = title;
            this.message = message;
            this.isError = isError;
        }

        public bool IsError()
        {
            return isError;
        }

        public string GetTitel()
        {
            return title;
        }

        public string GetMessage()
        {
            return message;
        }

        public static ErrorMessage operator +(ErrorMessage a, ErrorMessage b)
        {
            bool isError = a.IsError() || b.IsError();
            // The left operand wins when both are errors. For example, a as a non-error plus b as
            // "Timeout" gives b's title and message; two non-errors give empty strings and false.
            string message = a.IsError() ? a.GetMessage() : b.IsError() ? b.GetMessage() : string.Empty;
            string title = a.IsError() ? a.GetTitel() : b.IsError() ? b.GetTitel() : string.Empty;
            return new ErrorMessage(title, message, isError);
        }
    }
}
