using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// Asked after an error: "Try Again" calls the retry delegate, "Stop" the stop delegate with
    /// the error.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9F6A2B4D-8C1E-4D53-A7B0-3E5C9F1D2A68")]
    [ComVisible(true)]
    public class RetryQuestion : Question, IRetryQuestion
    {
        public const string TRY_AGAIN = "Try Again";
        public const string STOP = "Stop";

        private readonly Error _error;
        private readonly Action _tryAgain;
        private readonly Action<Error> _stop;

        public RetryQuestion(string text, Error error, Action tryAgain, Action<Error> stop)
            : base(text, new List<string> { TRY_AGAIN, STOP })
        {
            _error = error;
            _tryAgain = tryAgain;
            _stop = stop;
        }

        public override bool IsInErrorState()
        {
            return true;
        }

        public void CallDelegate(string inputText)
        {
            if (inputText == TRY_AGAIN)
                _tryAgain();
            else if (inputText == STOP)
                _stop(_error);
        }

        /// <summary>
        /// The plain question with the same text and answers, for callers that take a Question.
        /// </summary>
        public Question ConvertToNormalQuestion()
        {
            return new Question(Text, Answers);
        }
    }
}
