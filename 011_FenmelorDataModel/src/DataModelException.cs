/*
 * Exception for data model errors that carries only a message.
 */
using System;

namespace Fenmelor.DataModel
{
    public class DataModelException : Exception
    {
        public DataModelException(string message) : base(message)
        {
        }
    }
}
