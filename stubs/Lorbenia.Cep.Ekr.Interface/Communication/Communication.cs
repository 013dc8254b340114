// Stand-in for the e-filing client library: the client the app talks through (sign-in, code lists, sending and the
// histories), working against the stand-in server in Server.cs.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using Lorbenia.Cep.Ekr.Interface.Config;
using Lorbenia.Cep.Ekr.Interface.OutputClass;
using Lorbenia.Cep.Ekr.Interface.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;

namespace Lorbenia.Cep.Ekr.Interface.Communication
{
    [ComVisible(true)]
    [Guid("5B0C3E1A-7D42-4F6B-9C1E-2A8F4D6E0B13")]
    [ProgId("Lorbenia.Cep.Ekr.Interface.Communication")]
    public class Communication
    {
        static DataSet dsDialsEkr, dsDialsEkr2, dsDialsECommerce;

        /// <summary>The downloaded EKR code lists, read from the file on first use; empty before any download.</summary>
        public static DataSet DsDialsEkr
        {
            get => dsDialsEkr ?? (dsDialsEkr = Server.ReadDials(new Admin.Admin().DialsGetPath())) ?? new DataSet();
            set => dsDialsEkr = value;
        }

        public static DataSet DsDialsEkr2
        {
            get => dsDialsEkr2 ?? (dsDialsEkr2 = Server.ReadDials(new Admin.Admin().DialsEKR2GetPath())) ?? new DataSet();
            set => dsDialsEkr2 = value;
        }

        public static DataSet DsDialsECommerce
        {
            get => dsDialsECommerce ?? (dsDialsECommerce = Server.ReadDials(new Admin.Admin().DialsECommerceGetPath())) ?? new DataSet();
            set => dsDialsECommerce = value;
        }

        public string ErrorMessage { get; private set; }

        XadesSig signer;

        /// <summary>Prepares the client: the data folder must be usable and the signing library deployed and initialized.</summary>
        public bool Initialize(bool initialize) => Run(() =>
        {
            Directory.CreateDirectory(ConfigStore.DataFolder);
            signer?.Finalize();
            signer = new XadesSig();
            if (signer.Deploy() != 0 || signer.Initialize() != 0) throw new Exception(signer.GetErrorMessage());
        });

        #region Sign-in
        public bool LoginC() => Run(() => { Server.CepUser = "certifikát"; });

        public bool LoginCECommerce() => Run(() => { Server.ECommerceUser = "certifikát"; });

        /// <summary>Name/password sign-in to CEP: any non-empty name is accepted.</summary>
        public bool Login(string userName, string password) => Run(() =>
        {
            if (string.IsNullOrWhiteSpace(userName)) throw new Exception("Zadajte meno používateľa.");
            Server.CepUser = userName;
        });

        public bool Logout() => Run(() =>
        {
            Server.CheckSignedIn(Channel.Ekr);
            Server.CepUser = null;
        });

        public bool LogoutECommerce() => Run(() =>
        {
            Server.CheckSignedIn(Channel.ECommerce);
            Server.ECommerceUser = null;
        });
        #endregion

        #region Sending
        public bool CreateAndSend(string typPodania, string identifikatorEkr, int subjectType, string xml, int podatelnaId, string evidencneCisloZot, string identifikatorBiznisPripadu)
            => Send(new Item
            {
                Channel = Channel.Ekr, TypeCode = typPodania, SubjectId = identifikatorEkr, SenderId = identifikatorEkr, SubjectType = subjectType, PodatelnaId = podatelnaId,
                EvidencneCislo = evidencneCisloZot, BiznisPripad = identifikatorBiznisPripadu, Document = xml,
            }, ("Typ podania", typPodania), ("Identifikátor EKR", identifikatorEkr), ("Identifikátor biznis prípadu", identifikatorBiznisPripadu));

        public bool CreateAndSendEkr2(string typPodania, int subjectType, string xml, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string znackaObchodnika, string senderId, string recipientId, string recipientBusinessReference)
            => SendEkr2(Channel.Ekr2, typPodania, subjectType, xml, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, znackaObchodnika, senderId, recipientId, recipientBusinessReference, null, null, null, null);

        public bool CreateAndSendECommerce(string typPodania, int subjectType, string xml, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string znackaObchodnika, string senderId, string recipientId, string recipientBusinessReference)
            => SendEkr2(Channel.ECommerce, typPodania, subjectType, xml, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, znackaObchodnika, senderId, recipientId, recipientBusinessReference, null, null, null, null);

        public bool CreateAndSendWithAttachments(string typPodania, string identifikatorEkr, int subjectType, int podatelnaId, string mrn, string lrn, string msgId,
            string evidencneCisloZot, string identifikatorBiznisPripadu, Attachment[] prilohy)
            => Send(new Item
            {
                Channel = Channel.EkrAttachments, TypeCode = typPodania, SubjectId = identifikatorEkr, SenderId = identifikatorEkr, SubjectType = subjectType, PodatelnaId = podatelnaId,
                Mrn = mrn, Lrn = lrn, MsgId = msgId, EvidencneCislo = evidencneCisloZot, BiznisPripad = identifikatorBiznisPripadu, Attachments = (prilohy ?? new Attachment[0]).ToList(),
            }, ("Typ podania", typPodania), ("Identifikátor EKR", identifikatorEkr), ("MRN", mrn), ("LRN", lrn), ("MsgID", msgId), ("Identifikátor biznis prípadu", identifikatorBiznisPripadu));

        public bool CreateAndSendWithAttachmentsEkr2(string typPodania, int subjectType, int podatelnaId, string evidencneCisloZot, string identifikatorBiznisPripadu, string znackaObchodnika,
            string senderId, string recipientId, string recipientBusinessReference, Attachment[] prilohy, string mrn, string lrn, string msgId)
            => SendEkr2(Channel.Ekr2Attachments, typPodania, subjectType, null, podatelnaId, evidencneCisloZot, identifikatorBiznisPripadu, znackaObchodnika, senderId, recipientId, recipientBusinessReference, prilohy, mrn, lrn, msgId);

        bool SendEkr2(Channel channel, string typPodania, int subjectType, string xml, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string znackaObchodnika, string senderId, string recipientId, string recipientBusinessReference, Attachment[] prilohy, string mrn, string lrn, string msgId)
        {
            var item = new Item
            {
                Channel = channel, TypeCode = typPodania, SubjectId = senderId, DeliveryUri = senderId, SubjectType = subjectType, PodatelnaId = podatelnaId,
                EvidencneCislo = evidencneCislo, BiznisPripad = identifikatorBiznisPripadu, ZnackaObchodnika = znackaObchodnika, SenderId = senderId,
                RecipientId = recipientId, RecipientBusinessReference = recipientBusinessReference, Document = xml, Mrn = mrn, Lrn = lrn, MsgId = msgId, Attachments = (prilohy ?? new Attachment[0]).ToList(),
            };
            var required = new[] { ("Typ podania", typPodania), ("Identifikátor biznis prípadu", identifikatorBiznisPripadu), ("SenderID", senderId), ("RecipientID", recipientId) };
            return channel == Channel.Ekr2Attachments ? Send(item, required.Concat(new[] { ("MRN", mrn), ("LRN", lrn), ("MsgID", msgId) }).ToArray()) : Send(item, required);
        }

        /// <summary>
        /// The one path every submission takes: checks what the server refuses, makes the document of a submission with
        /// attachments, then stores it (the server delivers its receipt).
        /// </summary>
        bool Send(Item item, params (string Label, string Value)[] required) => Run(() =>
        {
            Server.CheckSignedIn(item.Channel);
            foreach (var (label, value) in required)
                if (string.IsNullOrWhiteSpace(value)) throw new Exception($"Chýba povinný údaj: {label}.");
            bool withAttachments = item.Channel == Channel.EkrAttachments || item.Channel == Channel.Ekr2Attachments;
            var type = Server.SubmissionType(item.Channel, item.TypeCode)
                ?? throw new Exception($"Typ podania '{item.TypeCode}' nie je v číselníku typov podaní{(withAttachments ? " s prílohami" : "")}.");
            item.TypeName = (string)type["Nazov"];
            if (string.IsNullOrEmpty(item.RecipientId)) item.RecipientId = type["IdentifikatorPrijimatela"] as string;

            if (withAttachments)
            {
                if (item.Attachments.Count == 0) throw new Exception("Podanie musí mať aspoň jednu prílohu.");
                foreach (var a in item.Attachments)
                {
                    if (string.IsNullOrWhiteSpace(a.TypeCode)) throw new Exception($"Príloha {a.ID} nemá typ prílohy.");
                    if (!IsBase64(a.AttachmentInBase64)) throw new Exception($"Príloha {a.ID} nie je v kódovaní Base64.");
                }
                item.Document = new XElement("PodanieSPrilohami",
                    new XElement("TypPodania", item.TypeCode), new XElement("MRN", item.Mrn), new XElement("LRN", item.Lrn), new XElement("MsgID", item.MsgId),
                    new XElement("EvidencneCisloZOT", item.EvidencneCislo), new XElement("IdentifikatorBiznisPripadu", item.BiznisPripad),
                    new XElement("Prilohy", item.Attachments.Select(a => new XElement("Priloha",
                        new XAttribute("ID", a.ID ?? ""), new XAttribute("TypeCode", a.TypeCode), new XAttribute("TypeName", a.TypeName ?? ""),
                        new XAttribute("ItemNumber", a.ItemNumber?.ToString() ?? ""))))).ToString(SaveOptions.DisableFormatting);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(item.Document)) throw new Exception("Chýba dokument podania.");
                try { XDocument.Parse(item.Document); }
                catch (XmlException ex) { throw new Exception($"Dokument podania nie je platné XML: {ex.Message}"); }
            }
            Sign(item);
            Server.Store(item);
        });

        /// <summary>Signs the document and the PDF attachments of a submission; the server stores the signed document.</summary>
        void Sign(Item item)
        {
            if (signer == null) throw new Exception("Klient nie je inicializovaný (Initialize).");
            if (signer.AddXmlObject("Podanie", item.TypeName, item.Document, "", "", "", "", "") != 0
                || item.Attachments.Any(a => signer.AddPdfObject(a.ID, a.TypeName, a.AttachmentInBase64, "", "", XadesSig.RequiredConformanceLevel.e_None, false) != 0)
                || signer.Sign("Podpis", XadesSig.SHA256, "") != 0)
                throw new Exception(signer.GetErrorMessage());
            item.Document = signer.GetSignedXmlWithEnvelope();
        }

        static bool IsBase64(string text)
        {
            try { return !string.IsNullOrWhiteSpace(text) && Convert.FromBase64String(text).Length > 0; }
            catch (FormatException) { return false; }
        }
        #endregion

        #region Sent submissions
        public EkrHistComService.RegistrationListResult RegistrationList(string identifikatorEkr, int subjectType, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string typPodania, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage, string stav)
            => Registrations(Channel.Ekr, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, typPodania, datumOd, datumDo, identifikatorPodania, stav, null, recordsPerPage, currentPage,
                (page, total, current) => new EkrHistComService.RegistrationListResult { RegistrationList = new EkrHistComService.RegistrationList { Detail = page.Select(i => i.To<EkrHistComService.RegistrationListDetail>(true)).ToArray(), TotalCount = total } });

        public EkrAttachmentsHistComService.RegistrationListResult RegistrationWithAttachmentsList(string identifikatorEkr, int subjectType, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string typPodania, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage, string stav)
            => Registrations(Channel.EkrAttachments, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, typPodania, datumOd, datumDo, identifikatorPodania, stav, null, recordsPerPage, currentPage,
                (page, total, current) => new EkrAttachmentsHistComService.RegistrationListResult { RegistrationList = new EkrAttachmentsHistComService.RegistrationList { Detail = page.Select(i => i.To<EkrAttachmentsHistComService.RegistrationListDetail>(true)).ToArray(), TotalCount = total } });

        public Ekr2HistComService.PodanieExternySystemVystup RegistrationListEkr2(string identifikatorEkr, int subjectType, int podatelnaId, string identifikatorBiznisPripadu, string evidencneCislo,
            string typPodania, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage, string stav, string strukturaDorucovania)
            => Registrations(Channel.Ekr2, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, typPodania, datumOd, datumDo, identifikatorPodania, stav, strukturaDorucovania, recordsPerPage, currentPage,
                (page, total, current) => new Ekr2HistComService.PodanieExternySystemVystup { RegistrationList = new Ekr2HistComService.PodanieList { Detail = page.Select(i => i.To<Ekr2HistComService.PodanieExternySystem>(false)).ToArray(), TotalCount = total, CurrentPage = current } });

        public Ekr2AttachmentsHistComService.PodanieExternySystemVystup RegistrationWithAttachmentsListEkr2(string identifikatorEkr, int subjectType, int podatelnaId, string identifikatorBiznisPripadu, string evidencneCislo,
            string typPodania, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage, string stav, string strukturaDorucovania)
            => Registrations(Channel.Ekr2Attachments, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, typPodania, datumOd, datumDo, identifikatorPodania, stav, strukturaDorucovania, recordsPerPage, currentPage,
                (page, total, current) => new Ekr2AttachmentsHistComService.PodanieExternySystemVystup { RegistrationList = new Ekr2AttachmentsHistComService.PodanieList { Detail = page.Select(i => i.To<Ekr2AttachmentsHistComService.PodanieExternySystem>(false)).ToArray(), TotalCount = total, CurrentPage = current } });

        public ECommerceHistComService.PodanieExternySystemVystup RegistrationListECommerce(string identifikatorEkr, int subjectType, int podatelnaId, string identifikatorBiznisPripadu, string evidencneCislo,
            string typPodania, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage, string stav, string strukturaDorucovania)
            => Registrations(Channel.ECommerce, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, typPodania, datumOd, datumDo, identifikatorPodania, stav, strukturaDorucovania, recordsPerPage, currentPage,
                (page, total, current) => new ECommerceHistComService.PodanieExternySystemVystup { RegistrationList = new ECommerceHistComService.PodanieList { Detail = page.Select(i => i.To<ECommerceHistComService.PodanieExternySystem>(false)).ToArray(), TotalCount = total, CurrentPage = current } });

        T Registrations<T>(Channel channel, string subjectId, int subjectType, int podatelnaId, string evidencneCislo, string biznisPripad, string typPodania, string datumOd, string datumDo,
            string identifikatorPodania, string stav, string deliveryUri, long recordsPerPage, long currentPage, Func<Item[], long, long, T> result) where T : class => Run(() =>
        {
            Server.CheckSignedIn(channel);
            var page = Server.Load(false).Where(i => i.Channel == channel && i.SubjectType == subjectType && i.PodatelnaId == podatelnaId)
                .Match(subjectId, i => i.SubjectId).Match(deliveryUri, i => i.DeliveryUri).Match(evidencneCislo, i => i.EvidencneCislo).Match(biznisPripad, i => i.BiznisPripad)
                .Match(typPodania, i => i.TypeCode).Match(identifikatorPodania, i => i.Id).Match(stav, i => i.State).Between(datumOd, datumDo)
                .Page(recordsPerPage, ref currentPage, out long total);
            return result(page, total, currentPage);
        });

        public EkrHistComService.RegistrationObjectDetailSimple RegistrationGet(string id) => Registration<EkrHistComService.RegistrationObjectDetailSimple>(Channel.Ekr, id);
        public EkrAttachmentsHistComService.RegistrationObjectDetailSimple RegistrationWithAttachmentsGet(string id) => Registration<EkrAttachmentsHistComService.RegistrationObjectDetailSimple>(Channel.EkrAttachments, id);
        public Ekr2HistComService.DetailPodanieExternySystem RegistrationGetEkr2(string id) => Registration<Ekr2HistComService.DetailPodanieExternySystem>(Channel.Ekr2, id);
        public Ekr2AttachmentsHistComService.DetailPodanieExternySystem RegistrationWithAttachmentsGetEkr2(string id) => Registration<Ekr2AttachmentsHistComService.DetailPodanieExternySystem>(Channel.Ekr2Attachments, id);
        public ECommerceHistComService.DetailPodanieExternySystem RegistrationGetECommerce(string id) => Registration<ECommerceHistComService.DetailPodanieExternySystem>(Channel.ECommerce, id);

        T Registration<T>(Channel channel, string id) where T : class, new() => Run(() =>
        {
            Server.CheckSignedIn(channel);
            var item = Server.Load(false).Where(i => i.Channel == channel).Match(id ?? "", i => i.Id).FirstOrDefault()
                ?? throw new Exception($"Podanie {id} neexistuje.");
            return item.To<T>(true);
        });
        #endregion

        #region Received consignments
        public EkrHistComService.ConsignmentListResult ConsignmentList(string identifikatorEkr, int subjectType, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string precitana, string typZasielky, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage)
            => Consignments(Channel.Ekr, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, precitana, typZasielky, datumOd, datumDo, identifikatorPodania, null, recordsPerPage, currentPage,
                (page, total, current) => new EkrHistComService.ConsignmentListResult { ConsignmentList = new EkrHistComService.ConsignmentList { Detail = page.Select(i => i.To<EkrHistComService.ConsignmentListDetail>(true)).ToArray(), TotalCount = total } });

        public EkrAttachmentsHistComService.ConsignmentListResult ConsignmentWithAttachmentsList(string identifikatorEkr, int subjectType, int podatelnaId, string evidencneCislo, string identifikatorBiznisPripadu,
            string precitana, string typZasielky, string datumOd, string datumDo, string identifikatorPodania, long recordsPerPage, long currentPage)
            => Consignments(Channel.EkrAttachments, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, precitana, typZasielky, datumOd, datumDo, identifikatorPodania, null, recordsPerPage, currentPage,
                (page, total, current) => new EkrAttachmentsHistComService.ConsignmentListResult { ConsignmentList = new EkrAttachmentsHistComService.ConsignmentList { Detail = page.Select(i => i.To<EkrAttachmentsHistComService.ConsignmentListDetail>(true)).ToArray(), TotalCount = total } });

        public Ekr2HistComService.ZasielkaExternySystemVystup ConsignmentListEkr2(string identifikatorEkr, int subjectType, int podatelnaId, string identifikatorBiznisPripadu, string evidencneCislo,
            string precitana, string typZasielky, string datumOd, string datumDo, string identifikatorPodania, string strukturaDorucovania, long recordsPerPage, long currentPage)
            => Consignments(Channel.Ekr2, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, precitana, typZasielky, datumOd, datumDo, identifikatorPodania, strukturaDorucovania, recordsPerPage, currentPage,
                (page, total, current) => new Ekr2HistComService.ZasielkaExternySystemVystup { ConsignmentList = new Ekr2HistComService.ZasielkaList { Detail = page.Select(i => i.To<Ekr2HistComService.ZasielkaExternySystem>(false)).ToArray(), TotalCount = total, CurrentPage = current } });

        public Ekr2AttachmentsHistComService.ZasielkaExternySystemVystup ConsignmentWithAttachmentsListEkr2(string identifikatorEkr, int subjectType, int podatelnaId, string identifikatorBiznisPripadu, string evidencneCislo,
            string precitana, string typZasielky, string datumOd, string datumDo, string identifikatorPodania, string strukturaDorucovania, long recordsPerPage, long currentPage)
            => Consignments(Channel.Ekr2Attachments, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, precitana, typZasielky, datumOd, datumDo, identifikatorPodania, strukturaDorucovania, recordsPerPage, currentPage,
                (page, total, current) => new Ekr2AttachmentsHistComService.ZasielkaExternySystemVystup { ConsignmentList = new Ekr2AttachmentsHistComService.ZasielkaList { Detail = page.Select(i => i.To<Ekr2AttachmentsHistComService.ZasielkaExternySystem>(false)).ToArray(), TotalCount = total, CurrentPage = current } });

        public ECommerceHistComService.ZasielkaExternySystemVystup ConsignmentListECommerce(string identifikatorEkr, int subjectType, int podatelnaId, string identifikatorBiznisPripadu, string evidencneCislo,
            string precitana, string typZasielky, string datumOd, string datumDo, string identifikatorPodania, string strukturaDorucovania, long recordsPerPage, long currentPage)
            => Consignments(Channel.ECommerce, identifikatorEkr, subjectType, podatelnaId, evidencneCislo, identifikatorBiznisPripadu, precitana, typZasielky, datumOd, datumDo, identifikatorPodania, strukturaDorucovania, recordsPerPage, currentPage,
                (page, total, current) => new ECommerceHistComService.ZasielkaExternySystemVystup { ConsignmentList = new ECommerceHistComService.ZasielkaList { Detail = page.Select(i => i.To<ECommerceHistComService.ZasielkaExternySystem>(false)).ToArray(), TotalCount = total, CurrentPage = current } });

        T Consignments<T>(Channel channel, string subjectId, int subjectType, int podatelnaId, string evidencneCislo, string biznisPripad, string precitana, string typZasielky, string datumOd, string datumDo,
            string identifikatorPodania, string deliveryUri, long recordsPerPage, long currentPage, Func<Item[], long, long, T> result) where T : class => Run(() =>
        {
            Server.CheckSignedIn(channel);
            var page = Server.Load(true).Where(i => i.Channel == channel && i.SubjectType == subjectType && i.PodatelnaId == podatelnaId)
                .Match(subjectId, i => i.SubjectId).Match(deliveryUri, i => i.DeliveryUri).Match(evidencneCislo, i => i.EvidencneCislo).Match(biznisPripad, i => i.BiznisPripad)
                .Match(precitana, i => i.IsRead.ToString()).Match(typZasielky, i => i.TypeCode).Match(identifikatorPodania, i => i.RegistrationId).Between(datumOd, datumDo)
                .Page(recordsPerPage, ref currentPage, out long total);
            return result(page, total, currentPage);
        });

        public EkrHistComService.ConsignmentObjectSimpleDetail ConsignmentGet(string id) => Consignment<EkrHistComService.ConsignmentObjectSimpleDetail>(Channel.Ekr, id);
        public EkrAttachmentsHistComService.ConsignmentObjectSimpleDetail ConsignmentWithAttachmentsGet(string id) => Consignment<EkrAttachmentsHistComService.ConsignmentObjectSimpleDetail>(Channel.EkrAttachments, id);
        public Ekr2HistComService.DetailZasielkaExternySystem ConsignmentGetEkr2(string id) => Consignment<Ekr2HistComService.DetailZasielkaExternySystem>(Channel.Ekr2, id);
        public Ekr2AttachmentsHistComService.DetailZasielkaExternySystem ConsignmentWithAttachmentsGetEkr2(string id) => Consignment<Ekr2AttachmentsHistComService.DetailZasielkaExternySystem>(Channel.Ekr2Attachments, id);
        public ECommerceHistComService.DetailZasielkaExternySystem ConsignmentGetECommerce(string id) => Consignment<ECommerceHistComService.DetailZasielkaExternySystem>(Channel.ECommerce, id);

        /// <summary>The consignment with its document; opening it marks it read.</summary>
        T Consignment<T>(Channel channel, string id) where T : class, new() => Run(() =>
        {
            Server.CheckSignedIn(channel);
            var item = Server.Load(true).Where(i => i.Channel == channel).Match(id ?? "", i => i.Id).FirstOrDefault()
                ?? throw new Exception($"Zásielka {id} neexistuje.");
            if (!item.IsRead) Server.MarkRead(item.Id);
            item.IsRead = true;
            return item.To<T>(true);
        });
        #endregion

        bool Run(Action action) => Run(() => { action(); return true; });

        T Run<T>(Func<T> func)
        {
            ErrorMessage = null;
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return default;
            }
        }
    }
}
