/*
 * AttachmentEx is a plain data holder for one attachment's file name, type code and name, optional
 * item number and size text. ClientValues keeps three lists of identifier strings that are never
 * null when read, so callers can add items at once without creating the lists themselves.
 */
using System.Collections.Generic;

namespace Cep.Ekr.App
{
    public class AttachmentEx
    {
        public string FileName { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        public int? ItemNumber { get; set; }
        public string Size { get; set; }
    }

    public class ClientValues
    {
        List<string> _IdentifikatorEKRList;
        List<string> _SenderIdentifikatorListEkr2;
        List<string> _SenderIdentifikatorListECommerce;

        /// <summary>
        /// Each of these three properties works the same way. The getter creates an empty list the
        /// first time it is read and then returns that same list. The setter stores the caller's
        /// list reference, so both share one list; assigning null makes the next read create a new
        /// empty list.
        /// </summary>
        public List<string> IdentifikatorEKRList
        {
            get
            {
                if (_IdentifikatorEKRList == null)
                    _IdentifikatorEKRList = new List<string>();

                return _IdentifikatorEKRList;
            }
            set
            {
                if (value != _IdentifikatorEKRList)
                {
                    _IdentifikatorEKRList = value;
                }
            }
        }

        public List<string> SenderIdentifikatorListEkr2
        {
            get
            {
                if (_SenderIdentifikatorListEkr2 == null)
                    _SenderIdentifikatorListEkr2 = new List<string>();

                return _SenderIdentifikatorListEkr2;
            }
            set
            {
                if (value != _SenderIdentifikatorListEkr2)
                {
                    _SenderIdentifikatorListEkr2 = value;
                }
            }
        }

        public List<string> SenderIdentifikatorListECommerce
        {
            get
            {
                if (_SenderIdentifikatorListECommerce == null)
                    _SenderIdentifikatorListECommerce = new List<string>();

                return _SenderIdentifikatorListECommerce;
            }
            set
            {
                if (value != _SenderIdentifikatorListECommerce)
                {
                    _SenderIdentifikatorListECommerce = value;
                }
            }
        }
    }
}
