// Stand-in for the e-filing client library: the shapes the history services' result types share. Each service
// declares its own types on these bases, as its generated proxy would.
using System;
using Lorbenia.Cep.Ekr.Interface.OutputClass;

namespace Lorbenia.Cep.Ekr.Interface.Utils
{
    /// <summary>One page of a list; CurrentPage is filled by the EKR2 and eCommerce services.</summary>
    public class Page<T>
    {
        public T[] Detail { get; set; }
        public long TotalCount { get; set; }
        public long CurrentPage { get; set; }
    }

    /// <summary>
    /// A sent submission. EKR: BusinessIdentifier = Evidenčné číslo ZOT, RegistrationDescription = Identifikátor biznis
    /// prípadu, times local. EKR2/eCommerce: BusinessIdentifier = Identifikátor biznis prípadu, RegistrationDescription =
    /// Značka obchodníka, times in UTC.
    /// </summary>
    public class Registration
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
    public class RegistrationDetail : Registration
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

    /// <summary>
    /// A received consignment. EKR: BusinessIdentifier = Evidenčné číslo ZOT, ConsignmentDescription = Identifikátor biznis
    /// prípadu, times local. EKR2/eCommerce: BusinessIdentifier = Identifikátor biznis prípadu, ConsignmentDescription =
    /// Evidenčné číslo ZOT, times in UTC.
    /// </summary>
    public class Consignment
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
    public class ConsignmentDetail : Consignment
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
