/*
 * Carries one entry of a list: an id, code, name and image set by the constructor, plus FirmCode,
 * UstCode and AltCode, the numbers Deger, EDeger and depomik, and the text fields Ek1 to Ek5. The
 * properties pass values straight through with no checks, so null or empty strings are stored as
 * given.
 */
namespace MelmeFen
{
    public class DataListItem
    {
        private long id;
        private string kod;
        private string ad;
        private string img;

        private string firmCode;
        private string ustCode;
        private string altCode;

        public double Deger;
        public double EDeger;

        public string Ek1;
        public string Ek2;
        public string Ek3;
        public string Ek4;
        public string Ek5;

        public double depomik;
        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }

        }
        public string Kod
        {
            get
            {
                return kod;
            }
            set
            {
                kod = value;
            }
        }
        public string Ad
        {
            get
            {
                return ad;
            }
            set
            {
                ad = value;
            }
        }
        public string Img
        {
            get
            {
                return img;
            }
            set
            {
                img = value;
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
        public string UstCode
        {
            get
            {
                return ustCode;
            }
            set
            {
                ustCode = value;
            }
        }
        public string AltCode
        {
            get
            {
                return altCode;
            }
            set
            {
                altCode = value;
            }
        }
        /// <summary>
        /// Leaves every field at its default, so strings are null and numbers are zero.
        /// </summary>
        public DataListItem()
        {

        }
        /// <summary>
        /// Sets only id, code, name and image, and the other codes, numbers and Ek fields stay at
        /// their defaults.
        /// </summary>
        public DataListItem(long pId, string pKod, string pAd, string pImg)
        {
            id = pId;
            kod = pKod;
            ad = pAd;
            img = pImg;
        }

        /// <summary>
        /// Because this returns Ad, any text rendering of the item shows its name, and it yields
        /// null when Ad was never set.
        /// </summary>
        public override string ToString()
        {
            return Ad;
        }
    }
}
