/*
 * A base class holds a results form that is set after construction, and two enums name code
 * languages and searchable fields.
 */
namespace QuickStart
{
    public class SnippetBase
    {
        /// <summary>
        /// Stays null until SetResultsForm is called.
        /// </summary>
        public MainForm m_resultsForm = null;

        public SnippetBase()
        {
        }

        public void SetResultsForm(MainForm form)
        {
            m_resultsForm = form;
        }
    }

    public enum Language
    {
        CSharp,
        VisualBasic
    }

    public enum SearchField
    {
        Label,
        Description,
        CSharpCode,
        VisualBasicCode
    }
}
