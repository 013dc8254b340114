/*
 * Turns JSON-RPC 2.0 messages into objects and back with DataContractJsonSerializer. RpcProcessor
 * parses a message string into RpcObject or RpcNamedParamsObject and serializes a request into a
 * UTF-8 string. RpcObject carries positional params, and RpcNamedParamsObject carries a
 * NamedParameterDict keyed by name. Both share RpcError and are used for requests as well as
 * replies. EmitDefaultValue=false drops null members, so a request leaves out error and result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.IO;

namespace Lorbenia.Zep.DBridgeNet.Utils {
class RpcProcessor {
/// <summary>
/// Malformed JSON throws from ReadObject, and a JSON null message gives null.
/// </summary>
internal static RpcObject RpcMessageParser(string jsonRpcMessage) {
var ser =
new DataContractJsonSerializer(typeof(RpcObject));
var stream =
new MemoryStream(Encoding.UTF8.GetBytes(jsonRpcMessage));
var rpc = ser.ReadObject(stream) as RpcObject;
return rpc;
}
internal static RpcNamedParamsObject RpcNamedParamsMessageParser(string jsonRpcMessage) {
var ser =
new DataContractJsonSerializer(typeof(RpcNamedParamsObject));
var stream =
new MemoryStream(Encoding.UTF8.GetBytes(jsonRpcMessage));
var rpc = ser.ReadObject(stream) as RpcNamedParamsObject;
return rpc;
}
/// <summary>
/// Members are written in Order, and names within the same Order are sorted alphabetically. A call
/// with no arguments and id 1 comes out as {"jsonrpc":"2.0","method":"M","params":[],"id":1}:
/// params is an empty array, not null, so it is kept.
/// </summary>
internal static string RpcMsgGenerator(RpcObject rpc) {
var serializer = 
new DataContractJsonSerializer(typeof(RpcObject));
using (MemoryStream ms = new MemoryStream()) {
serializer.WriteObject(ms, rpc);
return Encoding.UTF8.GetString(ms.ToArray());
}
}
internal static string RpcMsgNamedParamsGenerator(RpcNamedParamsObject rpc) {
var serializer = 
new DataContractJsonSerializer(typeof(RpcNamedParamsObject));
using (MemoryStream ms = new MemoryStream()) {
serializer.WriteObject(ms, rpc);
return Encoding.UTF8.GetString(ms.ToArray());
}
}
}
[DataContract]
class RpcObject {
[DataMember(Name="jsonrpc", EmitDefaultValue = false, Order=1)]
public string JsonRpc;
[DataMember(Name="method", EmitDefaultValue = false, Order=2)]
public string Method;
[DataMember(Name="params", EmitDefaultValue = false, Order=3)]
public object[] Params;
/// <summary>
/// Without EmitDefaultValue=false, id is always written, as null for an object built by the
/// parameterless constructor.
/// </summary>
[DataMember(Name="id", Order=4)]
public object Id;
[DataMember(Name="error", EmitDefaultValue = false, Order=2)]
public RpcError Error;
[DataMember(Name="result", EmitDefaultValue = false, Order=2)]
public object Result;
/// <summary>
/// The serializer does not run constructors when it reads, so this "2.0" default applies only to
/// objects built in code.
/// </summary>
public RpcObject() {
this.Id = null;
this.JsonRpc = "2.0";
}
public RpcObject(int? id) {
this.Id = id;
this.JsonRpc = "2.0";
}
}
[DataContract]
class RpcNamedParamsObject {
[DataMember(Name="jsonrpc", EmitDefaultValue = false, Order=1)]
public string JsonRpc;
[DataMember(Name="method", EmitDefaultValue = false, Order=2)]
public string Method;
[DataMember(Name="params", EmitDefaultValue = false, Order=3)]
public NamedParameterDict<string, object> Params;
[DataMember(Name="id", Order=4)]
public object Id;
[DataMember(Name="error", EmitDefaultValue = false, Order=2)]
public RpcError Error;
[DataMember(Name="result", EmitDefaultValue = false, Order=2)]
public object Result;
public RpcNamedParamsObject() {
this.Id = null;
this.JsonRpc = "2.0";
}
public RpcNamedParamsObject(int? id) {
this.Id = id;
this.JsonRpc = "2.0";
}
}
[DataContract]
class RpcError {
/// <summary>
/// With EmitDefaultValue=false, a code of 0 is left out when written.
/// </summary>
[DataMember(Name="code", EmitDefaultValue = false, Order=1)]
public int Code;
[DataMember(Name="message", EmitDefaultValue = false, Order=2)]
public string Message;
[DataMember(Name="data", EmitDefaultValue = false, Order=3)]
public string Data; 
public RpcError(int errorCode, string errorMessage, string data) {
this.Code = errorCode;
this.Message = errorMessage;
this.Data = data;
}
}
/// <summary>
/// Keys are stored as their ToString text, so keys that print the same collide. GetObjectData and
/// the SerializationInfo constructor let a serializer that supports ISerializable write and read
/// one entry per key.
/// </summary>
[Serializable]
internal class NamedParameterDict<K, V> : ISerializable {
private Dictionary<string, object> dict = new Dictionary<string, object>();
public NamedParameterDict() {
}
protected NamedParameterDict(SerializationInfo info, StreamingContext context) {
SerializationInfoEnumerator e = info.GetEnumerator();
while (e.MoveNext()) {
SerializationEntry entry = e.Current;
// A repeated name throws from Add.
dict.Add(entry.Name, entry.Value);
}
}
public void GetObjectData(SerializationInfo info, StreamingContext context) {
foreach (string key in dict.Keys) {
info.AddValue(key.ToString(), dict[key]);
}
}
public void Add(K key, V value) {
dict.Add(key.ToString(), value);
}
public V this[K index] {
// The cast throws if the stored value is not a V, and a missing key throws KeyNotFoundException.
get { return (V) dict[index.ToString()]; }
// The setter adds a key or overwrites it, while Add throws on a duplicate.
set { dict[index.ToString()] = value; }
}
}
}
