/*
 * Exception type that passes its message unchanged to the base Exception.
 */
using System;

namespace Vector.DaVinci.ProjectMerge
{
    internal class UnknownErrorException : Exception
    {
        public UnknownErrorException(string message)
            : base(message)
        {
        }
    }
}
