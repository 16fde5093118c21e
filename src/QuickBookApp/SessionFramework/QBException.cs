/*
 * Defines two exception types: one that prints only its message, and one that also stores an
 * integer index readable through ErrorIndex.
 */
using System;

namespace QuickBookApp.SessionFramework
{
    public class QBException : Exception
    {
        // force the user to create this with a message
        private QBException() : base() { }

        public QBException(string sMsg) : base(sMsg) { }

        public override String ToString()
        {
            // Omits the type name and stack trace that Exception.ToString would add.
            return base.Message;
        }
    }

    public class QBNoResponseException : Exception
    {
        private readonly int _index;
        /// <summary>
        /// Private, so callers must supply index and message.
        /// </summary>
        private QBNoResponseException()
            : base()
        {
        }

        public QBNoResponseException(int index, string errorMsg)
            : base(errorMsg)
        {
            _index = index;
        }

        public int ErrorIndex { get { return this._index; } }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
