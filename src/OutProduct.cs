/*
 * Carries one product line of an outgoing document: its code and short code, amount, whole-unit
 * count, price, promotion flag, expiry date, firm and group codes, a reference id, and the MaxStok
 * and MinStok integers. Every property only reads or writes its backing field, so no range, sign
 * or date check is made here.
 */
using System;
namespace MelmeFen
{
    public class OutProduct
    {
        private string code;
        private string shortCode;
        /// <summary>
        /// Amount is a double while Count is an int, so fractional quantities fit only in Amount.
        /// </summary>
        private double amount;
        private int count;
        private double price;
        private bool isProm;
        /// <summary>
        /// An expiry date that was never set reads as DateTime.MinValue, since DateTime is a value
        /// type and can't be null.
        /// </summary>
        private DateTime skt;
        private string firmCode;
        private string grpCode;
        private bool tmpchk;
        private int refId;
        /// <summary>
        /// MaxStok and MinStok are public fields rather than properties, and both default to zero.
        /// </summary>
        public int MaxStok;
        public int MinStok;
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string ShortCode
        {
            get
            {
                return shortCode;
            }
            set
            {
                shortCode = value;
            }
        }

        public double Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public double Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }

        public bool IsProm
        {
            get
            {
                return isProm;
            }
            set
            {
                isProm = value;
            }
        }

        public DateTime Skt
        {
            get
            {
                return skt;
            }
            set
            {
                skt = value;
            }
        }

        public string FirmCode
        {
            get
            {
                return firmCode;
            }
            set
            {
                firmCode = value;
            }
        }

        public string GrpCode
        {
            get
            {
                return grpCode;
            }
            set
            {
                grpCode = value;
            }
        }
        public bool tmpChk
        {
            get
            {
                return tmpchk;
            }
            set
            {
                tmpchk = value;
            }
        }

        public int RefId
        {
            get
            {
                return refId;
            }
            set
            {
                refId = value;
            }
        }
        /// <summary>
        /// Sets nothing, so strings start null, numbers start at zero, flags start false and Skt
        /// starts at DateTime.MinValue.
        /// </summary>
        public OutProduct() { }
    }
}
