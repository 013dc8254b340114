// Example: deploys the signing library, signs the XML file given on the command line and prints
// the signed document.
using System;
using System.IO;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: SignXml <file.xml>");
            return 2;
        }
        var signer = new XadesSig();
        if (signer.Deploy() != 0 || signer.Initialize() != 0
            || signer.AddXmlObject("object1", Path.GetFileName(args[0]), File.ReadAllText(args[0]), "", "", "", "", "") != 0
            || signer.Sign("signature1", XadesSig.SHA256, "") != 0)
        {
            Console.Error.WriteLine(signer.GetErrorMessage());
            signer.Finalize();
            return 1;
        }
        Console.WriteLine(signer.GetSignedXmlWithEnvelope());
        signer.Finalize();
        return 0;
    }
}
