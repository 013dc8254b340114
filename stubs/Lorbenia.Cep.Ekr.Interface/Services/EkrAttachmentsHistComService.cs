// Stand-in for the e-filing client library: result types of the EKR submissions with attachments history service (generated-proxy shapes).
using System;
using Lorbenia.Cep.Ekr.Interface.OutputClass;

namespace Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService
{
    public class RegistrationListResult
    {
        public RegistrationList RegistrationList { get; set; }
    }

    public class RegistrationList
    {
        public RegistrationListDetail[] Detail { get; set; }
        public long TotalCount { get; set; }
    }

    /// <summary>A sent submission; BusinessIdentifier = Evidenčné číslo ZOT, RegistrationDescription = Identifikátor biznis prípadu; times local.</summary>
    public class RegistrationListDetail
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

    /// <summary>The submission with its document (and attachments).</summary>
    public class RegistrationObjectDetailSimple : RegistrationListDetail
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

    public class ConsignmentListResult
    {
        public ConsignmentList ConsignmentList { get; set; }
    }

    public class ConsignmentList
    {
        public ConsignmentListDetail[] Detail { get; set; }
        public long TotalCount { get; set; }
    }

    /// <summary>A received consignment; BusinessIdentifier = Evidenčné číslo ZOT, ConsignmentDescription = Identifikátor biznis prípadu; times local.</summary>
    public class ConsignmentListDetail
    {
        public string ConsignmentIdentifier { get; set; }
        public string ConsignmentExternalCode { get; set; }
        public string ConsignmentTypeName { get; set; }
        public string BusinessIdentifier { get; set; }
        public string ConsignmentDescription { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public bool IsRead { get; set; }
    }

    /// <summary>The consignment with its document (and attachments); RegistrationIdentifier = the submission it answers.</summary>
    public class ConsignmentObjectSimpleDetail : ConsignmentListDetail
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
