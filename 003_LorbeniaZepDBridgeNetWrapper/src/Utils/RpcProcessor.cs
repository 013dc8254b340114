/*
 * Converts JSON-RPC 2.0 messages to and from UTF-8 JSON strings with DataContractJsonSerializer.
 * RpcObject carries positional parameters as an array, and RpcNamedParamsObject carries them as a
 * dictionary. RpcError holds a response's error member. Parsing and generating for one shape must
 * use matching serializer settings, or a dictionary written one way will not read back.
 */
namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Runtime.Serialization;
    

    internal class RpcProcessor
    {
        internal static RpcObject RpcMessageParser(string jsonRpcMessage)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RpcObject));
            // The string is encoded as UTF-8 bytes to match what RpcMsgGenerator produces.
            MemoryStream jsonStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonRpcMessage));
            
            return jsonSerializer.ReadObject(jsonStream) as RpcObject;
        }

        internal static RpcNamedParamsObject RpcNamedParamsMessageParser(string jsonRpcMessage)
        {
            // UseSimpleDictionaryFormat writes Params as {"name":value} instead of an array of
            // Key/Value pairs; the generator below uses the same setting.
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RpcNamedParamsObject), new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });
            MemoryStream jsonStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonRpcMessage));

            return jsonSerializer.ReadObject(jsonStream) as RpcNamedParamsObject;
        }

        internal static string RpcMsgGenerator(RpcObject rpc)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RpcObject));
            using (MemoryStream jsonStream = new MemoryStream())
            {
                jsonSerializer.WriteObject(jsonStream, rpc);

                return Encoding.UTF8.GetString(jsonStream.ToArray());
            }
        }

        internal static string RpcMsgNamedParamsGenerator(RpcNamedParamsObject rpc)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RpcNamedParamsObject), new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });
            using (MemoryStream jsonStream = new MemoryStream())
            {
                jsonSerializer.WriteObject(jsonStream, rpc);

                return Encoding.UTF8.GetString(jsonStream.ToArray());
            }
        }

    }

    [DataContract]
    internal class RpcObject
    {
        /// <summary>
        /// Members are written by Order and then alphabetically, so a request comes out as jsonrpc,
        /// method, params, id. EmitDefaultValue=false omits null members, so a request has no error
        /// or result and a reply has no method or params.
        /// </summary>
        [DataMember(Name = "jsonrpc", EmitDefaultValue = false, Order = 1)]
        public string JsonRpc;

        [DataMember(Name = "method", EmitDefaultValue = false, Order = 2)]
        public string Method;

        [DataMember(Name = "params", EmitDefaultValue = false, Order = 3)]
        public Object[] Params;

        /// <summary>
        /// Id has no EmitDefaultValue=false, so it is always written, as null when unset.
        /// </summary>
        [DataMember(Name = "id", Order = 4)]
        public object Id;

        [DataMember(Name = "error", EmitDefaultValue = false, Order = 2)]
        public RpcError Error;

        [DataMember(Name = "result", EmitDefaultValue = false, Order = 2)]
        public Object Result;

        /// <summary>
        /// The serializer does not call constructors when reading, so the "2.0" default applies
        /// only to objects built in code.
        /// </summary>
        public RpcObject()
        {
            this.Id = null;
            this.JsonRpc = "2.0";
        }

        /// <summary>
        /// Passing null leaves the object in the same state as the parameterless constructor.
        /// </summary>
        public RpcObject(int? id)
        {
            this.Id = id;
            this.JsonRpc = "2.0";
        }
    }

    [DataContract]
    internal class RpcNamedParamsObject
    {
        [DataMember(Name = "jsonrpc", EmitDefaultValue = false, Order = 1)]
        public string JsonRpc;

        [DataMember(Name = "method", EmitDefaultValue = false, Order = 2)]
        public string Method;

        [DataMember(Name = "params", EmitDefaultValue = false, Order = 3)]
        public Dictionary<string, object> Params;

        [DataMember(Name = "id", Order = 4)]
        public object Id;

        [DataMember(Name = "error", EmitDefaultValue = false, Order = 2)]
        public RpcError Error;

        [DataMember(Name = "result", EmitDefaultValue = false, Order = 2)]
        public Object Result;

        public RpcNamedParamsObject()
        {
            this.Id = null;
            this.JsonRpc = "2.0";
        }

        public RpcNamedParamsObject(int? id)
        {
            this.Id = id;
            this.JsonRpc = "2.0";
        }
    }

    [DataContract]
    internal class RpcError
    {
        /// <summary>
        /// Because EmitDefaultValue is false, a code of 0 is left out when written, and a missing
        /// code reads back as 0.
        /// </summary>
        [DataMember(Name="code", EmitDefaultValue = false, Order = 1)]
        public int Code;

        [DataMember(Name="message", EmitDefaultValue = false, Order = 2)]
        public string Message;

        [DataMember(Name="data", EmitDefaultValue = false, Order = 3)]
        public string Data;

        /// <summary>
        /// Serves only code-built errors, since deserialization does not run constructors.
        /// </summary>
        public RpcError(int errorCode,string errorMessage,string data)
        {
            this.Code = errorCode;
            this.Message = errorMessage;
            this.Data = data;
        }
    }

    /// <summary>
    /// Serializes its entries as a JSON object whose member names are the key strings.
    /// </summary>
    [Serializable]
    internal class NamedParameterDict<K, V> : ISerializable
    {
        /// <summary>
        /// Keys are stored as K.ToString(), so two distinct keys with the same text collide.
        /// </summary>
        private Dictionary<string, object> dict = new Dictionary<string, object>();

        public NamedParameterDict() { }

        protected NamedParameterDict(SerializationInfo info, StreamingContext context)
        {
            // Copies each serialized entry in the order it arrives, and a duplicate name makes Add
            // throw.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                dict.Add(entry.Name, entry.Value);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (var key in dict.Keys)
            {
                // Each stored key becomes one serialized member name with its value.
                info.AddValue(key.ToString(), dict[key]);
            }
        }

        public void Add(K key, V value)
        {
            // Throws on a key whose text is already present, whereas the indexer setter overwrites
            // it.
            dict.Add(key.ToString(), value);
        }

        public V this[K index]
        {
            // Casts the stored object to V, which throws if a deserialized value has another type.
            get { return (V)dict[index.ToString()]; }
            set { dict[index.ToString()] = value; }
        }
    }
}
