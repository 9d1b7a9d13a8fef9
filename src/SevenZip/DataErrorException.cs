/*
 * Exception raised when data fails to decode.
 */
namespace SevenZip
{
    using System;

    internal class DataErrorException : ApplicationException
    {
        public DataErrorException() : base("Data Error")
        {
        }
    }
}
