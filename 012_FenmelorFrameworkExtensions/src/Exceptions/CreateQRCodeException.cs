/*
 * Exception for failures when creating a QR code, with the three usual constructors that pass a
 * message and inner exception to Exception.
 */
using System;

namespace Fenmelor.FrameworkExtensions.Exceptions
{
     public class CreateQRCodeException : Exception
    {
        public CreateQRCodeException()
        {
        }

        public CreateQRCodeException(string message)
        : base(message)
        {
        }

        public CreateQRCodeException(string message, Exception inner)
        : base(message, inner)
        {
        }
    }
}
