/*
 * Collects text messages and joins them with newline characters. ToString drops repeated messages
 * while ToFullString keeps every one in order.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common
{
    public class MessageList
    {
        private readonly List<string> _messages;

        public MessageList()
        {
            _messages = new List<string>();
        }

        public void AddMessage(string message)
        {
            // Kept as it is, without string.Format, so a brace in the text is no format item.
            _messages.Add(message);
        }

        public void AddRange(IEnumerable<string> messages)
        {
            _messages.AddRange(messages);
        }

        /// <summary>
        /// The text goes through string.Format, so literal braces must be doubled and the arguments
        /// must match the format items.
        /// </summary>
        public void Add(string message, params object[] args)
        {
            _messages.Add(string.Format(message, args));
        }

        public bool HasMessages
        {
            get { return _messages.Count > 0; }
        }

        public string ToFullString()
        {
            return string.Join("\n", _messages.ToArray());
        }

        public override string ToString()
        {
            // Messages "a", "b", "a" give "a\nb" here, but "a\nb\na" from ToFullString.
            return string.Join("\n", _messages.Distinct().ToArray());
        }

        public void Clear()
        {
            _messages.Clear();
        }
    }
}
