// Stand-in for the e-filing client library: result types of the eCommerce history service (generated-proxy shapes).
using Lorbenia.Cep.Ekr.Interface.Utils;

namespace Lorbenia.Cep.Ekr.Interface.ECommerceHistComService
{
    public class PodanieExternySystemVystup
    {
        public PodanieList RegistrationList { get; set; }
    }

    public class PodanieList : Page<PodanieExternySystem> { }

    public class PodanieExternySystem : Registration { }

    public class DetailPodanieExternySystem : RegistrationDetail { }

    public class ZasielkaExternySystemVystup
    {
        public ZasielkaList ConsignmentList { get; set; }
    }

    public class ZasielkaList : Page<ZasielkaExternySystem> { }

    public class ZasielkaExternySystem : Consignment { }

    public class DetailZasielkaExternySystem : ConsignmentDetail { }
}
