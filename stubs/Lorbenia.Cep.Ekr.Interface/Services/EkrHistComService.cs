// Stand-in for the e-filing client library: result types of the EKR history service (generated-proxy shapes).
using Lorbenia.Cep.Ekr.Interface.Utils;

namespace Lorbenia.Cep.Ekr.Interface.EkrHistComService
{
    public class RegistrationListResult
    {
        public RegistrationList RegistrationList { get; set; }
    }

    public class RegistrationList : Page<RegistrationListDetail> { }

    public class RegistrationListDetail : Registration { }

    public class RegistrationObjectDetailSimple : RegistrationDetail { }

    public class ConsignmentListResult
    {
        public ConsignmentList ConsignmentList { get; set; }
    }

    public class ConsignmentList : Page<ConsignmentListDetail> { }

    public class ConsignmentListDetail : Consignment { }

    public class ConsignmentObjectSimpleDetail : ConsignmentDetail { }
}
