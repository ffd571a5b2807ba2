/*
 * Wraps the headless adapter for the tests: each adapter event is captured into a public list or
 * field. _ended is set by whichever of TransactionCompleted or ErrorOccured fires, and Run waits
 * on it for up to 30 seconds. Answers go back through the thread pool rather than from inside the
 * QuestionAsked handler.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Mivolin.Integ;
using Mivolin.Integ.Domain;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A POS over TerminalAdapterHeadless: it records the events and answers each question (asked
    /// again on every update until answered) once, with the answer it was given.
    /// </summary>
    class Headless
    {
        public readonly TerminalAdapterHeadless Adapter = new TerminalAdapterHeadless(new POSInformation("ACME", "ACME POS", "1.2.3", "123 Happy Lane"));
        public readonly List<string> Messages = new List<string>();
        public readonly List<Question> Questions = new List<Question>();
        public readonly List<Receipt> Receipts = new List<Receipt>();
        public Transaction Completed;
        public Error Error;
        private readonly ManualResetEvent _ended = new ManualResetEvent(false);

        public Headless(Func<Question, string> answer = null)
        {
            Adapter.NewMessage += message => { lock (Messages) Messages.Add(message); };
            Adapter.ReceiptReturned += receipt => Receipts.Add(receipt);
            Adapter.QuestionAsked += question =>
            {
                // Repeats are found by question text: a repeated text is still recorded but not
                // answered again, so Questions can hold the same question several times.
                bool repeated = Questions.Exists(asked => asked.Text == question.Text);
                Questions.Add(question);
                // A null from the answer function leaves the question open. answer is called twice
                // for each answered question: once here to test for null, and once on the pool
                // thread for the answer sent.
                if (!repeated && answer != null && answer(question) != null)
                    ThreadPool.QueueUserWorkItem(state => Adapter.AnswerQuestion(answer(question)));
            };
            Adapter.TransactionCompleted += transaction => { Completed = transaction; _ended.Set(); };
            Adapter.ErrorOccured += error => { Error = error; _ended.Set(); };
        }

        public Headless Run(Func<TerminalAdapterHeadless, bool> start)
        {
            Assert.True(start(Adapter));
            Assert.True(_ended.WaitOne(30000), "the transaction did not end");
            return this;
        }
    }
}
