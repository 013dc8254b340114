using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    public interface IExtenderLib
    {

        int AddDataEnvelopeToExistingDataSignatures(String inDataSignatures, String inDataEnvelope);

        /// <summary>
        /// The overload with dataSignaturesVersion chooses the format version explicitly.
        /// </summary>
        int CreateNewDataSignatures(String inDataEnvelope, String inURI, String inID, String inDescription);
        int CreateNewDataSignatures(String inDataEnvelope, String inURI, String inID, String inDescription, String dataSignaturesVersion);
        

        int CreateNewDocumentUnauthorized(String inURI, String inID, String inDescription,
                                             String objectData,
                                             String inObjectID, String inObjectMimeType, String inObjectEncoding,String inObjectIdentifier);

        int CreateNewRegistration(String inURI, String inID, String inDescription,
                                    String inExternalIdentifier, String inBusinessIdentifier);
        
        
        /// <summary>
        /// What the int type selects is decided by the library.
        /// </summary>
        String GetDataEnvelopeInfo(String inDataEnvelope, int type);
        
        /// <summary>
        /// Returns the result of the last create or insert call.
        /// </summary>
        String GetDataSignatures();
        
        String GetDataSignaturesInfo(String inDataSignatures, int type);
        
        /// <summary>
        /// Get the number of documents in a registration.
        /// </summary>
        int GetDocumentCount();

        /// <summary>
        /// Get the type of the current document in the data set. Possible values are the DOCUMENT_TYPE_* constants.
        /// </summary>
        int GetDocumentType();

        /// <summary>
        /// Get the unauthorized part of the current document in the data set. (This is the fixed document data that are unchangable.)
        /// 
        /// Get the fixed part of the current message in the data set. (This is a message document data.)
        /// 
        /// Get the fixed part of the current invoice in the data set. (This is a invoice document data.)
        /// 
        /// Get the fixed part of the current response to the message in the data set. (This is a message response document data.)
        /// 
        /// Get the fixed part of the current response to the invoice in the data set. (This is a invoice response document data.)
        /// 
        /// Get the fixed part of the current notice in the data set. (This is a notice document data.)
        /// 
        /// Get the fixed part of the current response to the notice in the data set. (This is a notice response document data.)
        /// </summary>
        String GetDocumentUnauthorized();
        
        String GetDocumentUnauthorizedInfo(String inDocumentUnauthorized, int type);
        
        string GetErrorMessage();
        
        String GetRegistration();
        
		/// <summary>
        /// Get base64 encoded registration with format (BASE64(REGISTRATIONXMLDATA) || '\0'X||'\n'X)
        /// </summary>
        String GetRegistrationBase64();
        String GetRegistrationInfo(String inRegistration, int type);
        String GetVersion();
        void Initialize();
        
        /// <summary>
        /// Status is returned as an int; details come from GetErrorMessage.
        /// </summary>
        int InsertDataSignatures(String inDataSignatures);

        /// <summary>
        /// Move to the certain document in a registration for reading or setting.
        /// Pocet dokumentov = GetDocumentCount(). Index zacina 0.
        /// </summary>
        /// <param name="index"></param>
        int MoveToDocument(int index);
       
        /// <summary>
        /// Open a dialog and read a file
        /// </summary>
        /// <param name="title"></param>
        /// <param name="filter"></param>
        /// <param name="readBinary"></param>
        /// <param name="type"></param>
        /// <returns>A base64 encoded string or base64 encoded binary string that represents the file</returns>
        String OpenFile(String title, String filter, int readBinary, int type);

        

        int VerifyDataSignatures(String inDataSignatures);
    }
}
