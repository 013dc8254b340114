// Stand-in for the e-filing client library: result types of the eCommerce history service (generated-proxy shapes).
using System;
using Lorbenia.Cep.Ekr.Interface.OutputClass;

namespace Lorbenia.Cep.Ekr.Interface.ECommerceHistComService
{
    public class PodanieExternySystemVystup
    {
        public PodanieList RegistrationList { get; set; }
    }

    public class PodanieList
    {
        public PodanieExternySystem[] Detail { get; set; }
        public long TotalCount { get; set; }
        public long CurrentPage { get; set; }
    }

    /// <summary>A sent submission; BusinessIdentifier = Identifikátor biznis prípadu, RegistrationDescription = Značka obchodníka; times in UTC.</summary>
    public class PodanieExternySystem
    {
        public string RegistrationIdentifier { get; set; }
        public string RegistrationExternalCode { get; set; }
        public string RegistrationTypeName { get; set; }
        public int SubjectType { get; set; }
        public string SubjectID { get; set; }
        public int PodatelnaID { get; set; }
        public string RegistrationDescription { get; set; }
        public string BusinessIdentifier { get; set; }
        public DateTime ReceivedDateTime { get; set; }
        public string RegistrationState { get; set; }
    }

    /// <summary>The submission with its document (and attachments); times local.</summary>
    public class DetailPodanieExternySystem : PodanieExternySystem
    {
        public string SenderId { get; set; }
        public string RecipientId { get; set; }
        public string RecipientBusinessReference { get; set; }
        public string MRN { get; set; }
        public string LRN { get; set; }
        public string MsgID { get; set; }
        public string Document { get; set; }
        public Attachment[] Attachments { get; set; }
    }

    public class ZasielkaExternySystemVystup
    {
        public ZasielkaList ConsignmentList { get; set; }
    }

    public class ZasielkaList
    {
        public ZasielkaExternySystem[] Detail { get; set; }
        public long TotalCount { get; set; }
        public long CurrentPage { get; set; }
    }

    /// <summary>A received consignment; BusinessIdentifier = Identifikátor biznis prípadu, ConsignmentDescription = Evidenčné číslo ZOT; times in UTC.</summary>
    public class ZasielkaExternySystem
    {
        public string ConsignmentIdentifier { get; set; }
        public string ConsignmentExternalCode { get; set; }
        public string ConsignmentTypeName { get; set; }
        public string BusinessIdentifier { get; set; }
        public string ConsignmentDescription { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public bool IsRead { get; set; }
    }

    /// <summary>The consignment with its document (and attachments); RegistrationIdentifier = the submission it answers; times local.</summary>
    public class DetailZasielkaExternySystem : ZasielkaExternySystem
    {
        public string RegistrationIdentifier { get; set; }
        public int SubjectType { get; set; }
        public string SubjectID { get; set; }
        public int PodatelnaID { get; set; }
        public string SenderId { get; set; }
        public string RecipientId { get; set; }
        public string Document { get; set; }
        public Attachment[] Attachments { get; set; }
    }
}
