/*
 * Contract for an ASiC container: initialize it with an application identification, optionally
 * with an existing Base64 container and a file name, then check it, query it, or join two
 * containers.
 */
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    public interface IAsicFactoryLib
    {
        int CheckContainer();
        string GetErrorMessage();
        string GetInfo(int type);
        AsicFactoryLib.AsicType GetType();
        string GetVersion();
        void Initialize(string appIdentification);
        void Initialize(string appIdentification, String asicB64);
        void Initialize(string appIdentification, String asicB64, String fileName);
        Boolean IsInitialized();
        /// <summary>
        /// The joined container is returned through the out parameter, and the int result is a
        /// status.
        /// </summary>
        int JoinContainers(String asicAB64, String asicBB64, out String joinedAsicB64);
    }
}
