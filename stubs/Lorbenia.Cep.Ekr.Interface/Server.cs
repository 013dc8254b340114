// Stand-in for the e-filing client library: the server behind it (sign-in state, code lists, stored submissions and
// consignments as XML files in the data folder named by Main.config).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Lorbenia.Cep.Ekr.Interface.Config;
using Lorbenia.Cep.Ekr.Interface.Utils;

namespace Lorbenia.Cep.Ekr.Interface
{
    internal static class Server
    {
        static readonly object sync = new object();
        static DataSet codeLists;

        /// <summary>Signed-in users, shared by every Communication instance; null = signed out.</summary>
        internal static string CepUser, ECommerceUser;

        internal static void CheckSignedIn(Channel channel)
        {
            if (channel == Channel.ECommerce ? ECommerceUser == null : CepUser == null)
                throw new Exception($"Používateľ nie je prihlásený do prostredia {(channel == Channel.ECommerce ? "eCommerce" : "CEP")}.");
        }

        internal static string CodeListsPath => Path.Combine(ConfigStore.Folder, "Dials.xml");

        internal static string DialsPath(string fileName) => Path.Combine(ConfigStore.DataFolder, fileName);

        internal static DataSet CodeLists
        {
            get
            {
                lock (sync)
                {
                    if (codeLists == null)
                    {
                        var ds = new DataSet();
                        ds.ReadXml(CodeListsPath, XmlReadMode.ReadSchema);
                        codeLists = ds;
                    }
                    return codeLists;
                }
            }
        }

        static DataTable CodeList(Channel channel) => CodeLists.Tables[channel == Channel.Ekr || channel == Channel.EkrAttachments ? "TypPodania" : "TypPodaniaEkr2"];

        /// <summary>Writes the channel's code-list table (DataSet XML with schema) to the client's file.</summary>
        internal static void DownloadDials(string table, string path)
        {
            var ds = new DataSet(CodeLists.DataSetName);
            ds.Tables.Add(CodeLists.Tables[table].Copy());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            ds.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        /// <summary>Reads a downloaded code-list file; null when there is none.</summary>
        internal static DataSet ReadDials(string path)
        {
            if (!File.Exists(path)) return null;
            var ds = new DataSet();
            ds.ReadXml(path, XmlReadMode.ReadSchema);
            return ds;
        }

        /// <summary>The outgoing type row the server accepts on the channel: submissions with attachments need P_MF_OC_0412/0512 codes, others must not have them.</summary>
        internal static DataRow SubmissionType(Channel channel, string code)
        {
            bool attachments = channel == Channel.EkrAttachments || channel == Channel.Ekr2Attachments;
            return CodeList(channel).Select($"ExternyKod = '{code?.Replace("'", "''")}' and (SmerPohybu=1 or SmerPohybu=3) and "
                + (attachments ? "(ExternyKod like 'P_MF_OC_0412%' or ExternyKod like 'P_MF_OC_0512%')"
                               : "(ExternyKod not like 'P_MF_OC_0412%' and ExternyKod not like 'P_MF_OC_0512%')")).FirstOrDefault();
        }

        /// <summary>
        /// Stores an accepted submission (new identifier, received now in UTC, state 1 = prijaté) and delivers its receipt
        /// to the sender: an unread consignment naming the submission and carrying its document and attachments.
        /// </summary>
        internal static void Store(Item submission)
        {
            bool attachments = submission.Channel == Channel.EkrAttachments || submission.Channel == Channel.Ekr2Attachments;
            var receiptType = CodeList(submission.Channel).Select($"ExternyKod like '{(attachments ? "CEP_POPP" : "CEP_POTVRDENIE")}%' and (SmerPohybu=2 or SmerPohybu=3)")[0];

            submission.Id = Guid.NewGuid().ToString();
            submission.Time = DateTime.UtcNow;
            submission.State = "1";

            var receipt = submission.Clone();
            receipt.Id = Guid.NewGuid().ToString();
            receipt.RegistrationId = submission.Id;
            receipt.TypeCode = (string)receiptType["ExternyKod"];
            receipt.TypeName = (string)receiptType["Nazov"];
            receipt.SenderId = submission.RecipientId;
            receipt.RecipientId = submission.SenderId;
            receipt.IsRead = false;
            receipt.Document = new XElement("PotvrdeniePrijatia",
                new XElement("IdentifikatorPodania", submission.Id),
                new XElement("TypPodania", submission.TypeCode),
                new XElement("DatumPrijatia", XmlConvert.ToString(submission.Time, XmlDateTimeSerializationMode.Utc)),
                new XElement("Stav", submission.State),
                new XElement("Podanie", XElement.Parse(submission.Document, LoadOptions.PreserveWhitespace))).ToString(SaveOptions.DisableFormatting);

            lock (sync)
            {
                Save(false, Load(false).Append(submission));
                Save(true, Load(true).Append(receipt));
            }
        }

        internal static List<Item> Load(bool consignments)
        {
            lock (sync)
            {
                string path = StorePath(consignments);
                return File.Exists(path) ? XDocument.Load(path).Root.Elements().Select(Item.FromXml).ToList() : new List<Item>();
            }
        }

        internal static void MarkRead(string id)
        {
            lock (sync)
            {
                var items = Load(true);
                items.First(i => i.Id == id).IsRead = true;
                Save(true, items);
            }
        }

        static string StorePath(bool consignments) => Path.Combine(ConfigStore.DataFolder, consignments ? "Zasielky.xml" : "Podania.xml");

        static void Save(bool consignments, IEnumerable<Item> items)
        {
            Directory.CreateDirectory(ConfigStore.DataFolder);
            new XDocument(new XElement(consignments ? "Zasielky" : "Podania", items.Select(i => i.ToXml(consignments ? "Zasielka" : "Podanie"))))
                .Save(StorePath(consignments));
        }
    }
}
