// Stand-in for the vendor's D.Launcher 2 client: an error answered by a component.
using System;

namespace Lorbenia.Zep.DBridge2Net.Impl
{
    public class AppException : Exception
    {
        private readonly int code;

        public AppException(int code, string message)
            : base(message)
        {
            this.code = code;
        }

        public int GetCode()
        {
            return code;
        }
    }
}
