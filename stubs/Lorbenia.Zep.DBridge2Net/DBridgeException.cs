// Stand-in for the vendor's D.Launcher 2 client: a failure to reach or launch a component.
using System;

namespace Lorbenia.Zep.DBridge2Net
{
    public class DBridgeException : Exception
    {
        private readonly string code;

        public DBridgeException(string code, string message)
            : base(code + ": " + message)
        {
            this.code = code;
        }

        /// <summary>
        /// DL01 no D.Launcher installed, DL02 it did not start, DL03 its socket is unreachable,
        /// DL04 no URL accepted, DL05 the component connection is lost, DL06 unknown application;
        /// DL63 (cancelled by the user) is left to a real launcher.
        /// </summary>
        public string GetCode()
        {
            return code;
        }
    }
}
