// Stand-in for the signing components that D.Launcher starts: one class per JSON-RPC method prefix.
using System.Text.Json.Nodes;

namespace DLauncher
{
    /// <summary>A component answering the calls "&lt;Prefix&gt;.&lt;method&gt;" on one component socket.
    /// Every connection gets new instances of all components, so their state lives for one session.</summary>
    interface IComponent
    {
        /// <summary>"dsigner", "dsignerBp", "dsignerBp.xdc", "dviewer", "extender.ext", "extender.mc" or "extender.asic".</summary>
        string Prefix { get; }

        /// <summary>Runs one call: args are the positional params; the return value is the reply's "result"
        /// (null for none). A failure throws ComponentException, which becomes the reply's "error".</summary>
        JsonNode Call(string method, JsonArray args);
    }

    class ComponentException : Exception
    {
        public int Code { get; }

        public ComponentException(int code, string message) : base(message)
        {
            Code = code;
        }
    }
}
