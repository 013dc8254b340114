using System;


namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    public interface IMessageContainerLib
    {
        /// <summary>
        /// Takes data already in Base64, while AddXMLObject takes XML text.
        /// </summary>
        int AddBase64Object(String id, String name, String description, String classAttr, bool isSigned, String mimeType,
                                         String objectDataBase64);

        int AddXMLObject(String id, String name, String description, String classAttr, bool isSigned, String mimeType,
                                  String objectData);

        string GetErrorMessage();

        string GetMessageContainer();
        /// <summary>
        /// Get information about the message container.
        /// </summary>
        /// <param name="type"></param>
        string GetMessageContainerInfo(int type);
        /// <summary>
        /// Get the number of objects in the message container.
        /// </summary>
        int GetObjectCount();
        
        /// <summary>
        /// Get the data of the i-th object in the message container.
        /// </summary>
        /// <param name="i">Index of the object.</param>
        /// <returns>URI reference or base64 encoded object.</returns>
        String GetObjectData(int i);
        /// <summary>
        /// Get information about the i-th object in the message container.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="type"></param>
        String GetObjectInfo(int i, int type);

        String GetVersion();
        /// <summary>
        /// Initialize the messageContainerLib instance with a serialized message container.
        /// </summary>
        /// <param name="mc">Serialized message container.</param>
        void Initialize(String mc);
        /// <summary>
        /// Starts a new container from header fields, where the other overload parses an existing
        /// one.
        /// </summary>
        void Initialize(String messageId, String senderId, String recipientId, String messageType, String messageSubject, String senderBusinessReference, String recipientBusinessReference);

        /// <summary>
        /// True once one of the Initialize overloads has been called.
        /// </summary>
        Boolean IsInitialized();
    }
}
