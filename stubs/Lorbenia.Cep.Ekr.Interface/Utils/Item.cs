// Stand-in for the e-filing client library: one submission or consignment as the stand-in server keeps it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Lorbenia.Cep.Ekr.Interface.OutputClass;

namespace Lorbenia.Cep.Ekr.Interface.Utils
{
    internal enum Channel { Ekr, EkrAttachments, Ekr2, Ekr2Attachments, ECommerce }

    internal class Item
    {
        // SubjectId: Identifikátor EKR (EKR) or SenderID (EKR2, eCommerce); DeliveryUri: SenderID (EKR2, eCommerce).
        // RegistrationId: for a consignment, the submission it answers.
        public string Id, TypeCode, TypeName, SubjectId, DeliveryUri, EvidencneCislo, BiznisPripad, ZnackaObchodnika,
            SenderId, RecipientId, RecipientBusinessReference, Mrn, Lrn, MsgId, State, RegistrationId, Document;
        public Channel Channel;
        public int SubjectType, PodatelnaId;
        public DateTime Time;
        public bool IsRead;
        public List<Attachment> Attachments = new List<Attachment>();

        static readonly FieldInfo[] fields = typeof(Item).GetFields().Where(f => f.FieldType != typeof(List<Attachment>)).ToArray();

        internal bool IsEkr => Channel == Channel.Ekr || Channel == Channel.EkrAttachments;

        internal Item Clone() => (Item)MemberwiseClone();

        internal XElement ToXml(string name) => new XElement(name,
            fields.Where(f => f.GetValue(this) != null).Select(f => new XElement(f.Name,
                f.GetValue(this) is DateTime d ? XmlConvert.ToString(d, XmlDateTimeSerializationMode.Utc) : f.GetValue(this))),
            Attachments.Select(a => new XElement("Attachment",
                new XAttribute("ID", a.ID ?? ""), new XAttribute("TypeCode", a.TypeCode ?? ""), new XAttribute("TypeName", a.TypeName ?? ""),
                a.ItemNumber == null ? null : new XAttribute("ItemNumber", a.ItemNumber), a.AttachmentInBase64)));

        internal static Item FromXml(XElement element)
        {
            var item = new Item();
            foreach (var f in fields)
            {
                var value = (string)element.Element(f.Name);
                if (value == null) continue;
                f.SetValue(item, f.FieldType == typeof(string) ? value
                    : f.FieldType == typeof(DateTime) ? XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Utc)
                    : f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value)
                    : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
            }
            item.Attachments = element.Elements("Attachment").Select(a => new Attachment
            {
                ID = (string)a.Attribute("ID"),
                TypeCode = (string)a.Attribute("TypeCode"),
                TypeName = (string)a.Attribute("TypeName"),
                ItemNumber = (int?)a.Attribute("ItemNumber"),
                AttachmentInBase64 = a.Value,
            }).ToList();
            return item;
        }

        /// <summary>
        /// Fills a result type of the services by its property names. EKR rows carry the ZOT number as BusinessIdentifier and
        /// the business case as Registration/ConsignmentDescription; EKR2/eCommerce rows the business case as BusinessIdentifier,
        /// the trader's reference as RegistrationDescription and the ZOT number as ConsignmentDescription (as the grids bind them).
        /// </summary>
        internal T To<T>(bool localTime) where T : new()
        {
            var result = new T();
            foreach (var p in typeof(T).GetProperties())
            {
                object value = Value(p.Name, localTime);
                if (value != null) p.SetValue(result, value);
            }
            return result;
        }

        object Value(string name, bool localTime)
        {
            switch (name)
            {
                case "RegistrationIdentifier": return RegistrationId ?? Id;
                case "ConsignmentIdentifier": return Id;
                case "RegistrationExternalCode": case "ConsignmentExternalCode": return TypeCode;
                case "RegistrationTypeName": case "ConsignmentTypeName": return TypeName;
                case "SubjectType": return SubjectType;
                case "SubjectID": return SubjectId;
                case "PodatelnaID": return PodatelnaId;
                case "BusinessIdentifier": return IsEkr ? EvidencneCislo : BiznisPripad;
                case "RegistrationDescription": return IsEkr ? BiznisPripad : ZnackaObchodnika;
                case "ConsignmentDescription": return IsEkr ? BiznisPripad : EvidencneCislo;
                case "ReceivedDateTime": case "CreatedDateTime": return localTime ? Time.ToLocalTime() : Time;
                case "RegistrationState": return State;
                case "IsRead": return IsRead;
                case "SenderId": return SenderId;
                case "RecipientId": return RecipientId;
                case "RecipientBusinessReference": return RecipientBusinessReference;
                case "MRN": return Mrn;
                case "LRN": return Lrn;
                case "MsgID": return MsgId;
                case "Document": return Document;
                case "Attachments":
                    return Attachments.Select(a => new Attachment { ID = a.ID, TypeCode = a.TypeCode, TypeName = a.TypeName, ItemNumber = a.ItemNumber, AttachmentInBase64 = a.AttachmentInBase64 }).ToArray();
                default: return null;
            }
        }
    }
}
