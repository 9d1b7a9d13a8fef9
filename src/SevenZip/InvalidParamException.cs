/*
 * Exception raised when a parameter is invalid.
 */
namespace SevenZip
{
    using System;

    internal class InvalidParamException : ApplicationException
    {
        public InvalidParamException() : base("Invalid Parameter")
        {
        }
    }
}
