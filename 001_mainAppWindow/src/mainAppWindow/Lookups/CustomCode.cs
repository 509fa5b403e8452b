/*
 * Holds four settable string properties with no behaviour; nothing here validates or links them.
 */
using helpers_extensions;

namespace mainAppWindow
{
    public class CustomCode
    {
        public string FK_MainCustomCode { get; set; }
        public string  CodeType { get; set; }
        public string EventName { get; set; }
        public string CodeSnippet { get; set; }
    }
}
