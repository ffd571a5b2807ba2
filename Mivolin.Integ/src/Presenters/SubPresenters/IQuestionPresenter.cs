/*
 * Question handling delegated by the main presenter; every call except StopRequested and the
 * setter receives the IMainPresenter to work through.
 */
#region Usings

using System;
using Mivolin.Integ.Domain;

#endregion

namespace Mivolin.Integ.Presenters.SubPresenters
{
    /// <summary>
    /// Interface for a question presenter.
    /// </summary>
    public interface IQuestionPresenter
    {
        // Methods
        void AskQuestion(IMainPresenter presenter, IQuestion question);
        /// <summary>
        /// Takes an Error instead of an IQuestion, unlike AskQuestion.
        /// </summary>
        void AskRetryQuestion(IMainPresenter presenter, Error error);
        void AnswerQuestion(IMainPresenter presenter, String answer);
        void StopRequested(Error error);

        // Properties
        IRetryQuestion CurrentRetryQuestion { set; }
    }
}
