// Stand-in for the e-filing client library: the eCommerce attachments history service's row type (only cast to by the app).
namespace Lorbenia.Cep.Ekr.Interface.ECommerceAttachmentsHistComService
{
    public class PodanieExternySystem
    {
        public string RegistrationIdentifier { get; set; }
    }
}
