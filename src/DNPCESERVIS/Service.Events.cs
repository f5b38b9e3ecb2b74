using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace MelmeFen.DNPCESERVIS {
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Completion events for the asynchronous service calls follow, one per call. A field-like
        /// event stays null until something subscribes, so any code raising it needs a null check
        /// first.
        /// </summary>
        public event Al_SevkNoListCompletedEventHandler Al_SevkNoListCompleted;

        /// <summary>
        /// A handler added twice runs twice. A handler never removed keeps its subscriber alive for
        /// as long as this proxy lives, so detach handlers when the subscriber is finished with
        /// them.
        /// </summary>
        public event Al_SevkMusListCompletedEventHandler Al_SevkMusListCompleted;

        public event Al_SevkOkuListeCompletedEventHandler Al_SevkOkuListeCompleted;

        public event Kontrol_SevkOkuMiktarCompletedEventHandler Kontrol_SevkOkuMiktarCompleted;

        public event Ekle_SevkOkuCompletedEventHandler Ekle_SevkOkuCompleted;

        public event Iptal_SevkOkuCompletedEventHandler Iptal_SevkOkuCompleted;

        public event Al_PerGPSCompletedEventHandler Al_PerGPSCompleted;

        public event Al_VeriGurmeCompletedEventHandler Al_VeriGurmeCompleted;

        public event TARIM_Al_LotStokCompletedEventHandler TARIM_Al_LotStokCompleted;

        public event TARIM_Al_LotMiktarCompletedEventHandler TARIM_Al_LotMiktarCompleted;

        public event TARIM_Bol_LotNoCompletedEventHandler TARIM_Bol_LotNoCompleted;

        public event TARIM_Birles_LotNoCompletedEventHandler TARIM_Birles_LotNoCompleted;

        public event TARIM_DepoHareketCompletedEventHandler TARIM_DepoHareketCompleted;

        public event TARIM_PaketHatCompletedEventHandler TARIM_PaketHatCompleted;

        public event TARIM_PaletOlsCompletedEventHandler TARIM_PaletOlsCompleted;

        public event TARIM_KontrolUretimNoCompletedEventHandler TARIM_KontrolUretimNoCompleted;

        public event TARIM_KontrolPaletDepoCompletedEventHandler TARIM_KontrolPaletDepoCompleted;

        public event TARIM_DepoOlcumCompletedEventHandler TARIM_DepoOlcumCompleted;

        public event TARIM_MalKabulCompletedEventHandler TARIM_MalKabulCompleted;

        public event TARIM_Afla_LotNoCompletedEventHandler TARIM_Afla_LotNoCompleted;

        public event Al_VersiyonCompletedEventHandler Al_VersiyonCompleted;

        public event GetFileLenCompletedEventHandler GetFileLenCompleted;

        public event GetExeFileCompletedEventHandler GetExeFileCompleted;

        public event GetExeFileWCompletedEventHandler GetExeFileWCompleted;

        public event GetFileCompletedEventHandler GetFileCompleted;

        public event GetExeFileWDCompletedEventHandler GetExeFileWDCompleted;

        public event vl_genmmxxmlCompletedEventHandler vl_genmmxxmlCompleted;
    }
}
