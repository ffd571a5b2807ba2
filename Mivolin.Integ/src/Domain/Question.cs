/*
 * A terminal question with its text and its possible answers, also exposed to COM. The answer list
 * is kept exactly as it was passed in, not copied.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// A question from the terminal; the user answers with one of its answers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E3B9F1C6-2D4A-4C87-9A5E-7B0D6F2C8A14")]
    [ComVisible(true)]
    public class Question : IQuestion
    {
        private readonly string _text;
        private readonly List<string> _answers;

        public Question(string text, List<string> answers)
        {
            _text = text;
            _answers = answers;
        }

        public string Text
        {
            get { return _text; }
        }

        public List<string> Answers
        {
            get { return _answers; }
        }

        public string GetText()
        {
            return _text;
        }

        /// <summary>
        /// Returns false here; a subclass that stands for an error overrides it.
        /// </summary>
        public virtual bool IsInErrorState()
        {
            return false;
        }

        public string[] GetAnswers()
        {
            // Builds a new array on each call, so changing the array leaves the question
            // unchanged.
            return _answers.ToArray();
        }

        public string GetAnswersCommaDelimited()
        {
            // Example: the answers Yes and No give "Yes,No".
            return string.Join(",", _answers.ToArray());
        }
    }
}
