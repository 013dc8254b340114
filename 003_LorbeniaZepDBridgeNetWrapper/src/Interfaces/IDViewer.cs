/*
 * Contract for a viewer that shows data, optionally with its certificate and an expanded tree.
 */
using System;


namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    public interface IDViewer
    {        
        string GetErrorMessage();

        String GetVersion();

        String SetLanguage(String langCode);

        void Show(String data);

        void Show(String data, Boolean showCertificate, Boolean expandTree);
    }
}
