using System;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// A line of the transaction's message history; the Guid lets custom messages anchor to it.
    /// </summary>
    public class Message
    {
        private readonly string _text;

        public Message(string text)
        {
            _text = text;
            Guid = Guid.NewGuid();
        }

        public string Text
        {
            get { return _text; }
        }

        public Guid Guid { get; set; }
    }

    /// <summary>
    /// A message added by the integration itself, shown after the message it is anchored to.
    /// </summary>
    public class CustomMessage : Message
    {
        private readonly Guid _messageGuidToComeAfter;

        public CustomMessage(Guid messageGuidToComeAfter, string text) : base(text)
        {
            _messageGuidToComeAfter = messageGuidToComeAfter;
        }

        public Guid MessageGuidToComeAfter
        {
            get { return _messageGuidToComeAfter; }
        }
    }
}
