// Stand-in for the e-filing client library: a PDF attachment of a submission.
namespace Lorbenia.Cep.Ekr.Interface.OutputClass
{
    public class Attachment
    {
        public string ID { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        public string AttachmentInBase64 { get; set; }
        public int? ItemNumber { get; set; }
    }
}
