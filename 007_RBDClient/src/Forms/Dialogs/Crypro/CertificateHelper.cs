/*
 * Opens the Windows certificate viewer for an X.509 certificate through a P/Invoke call into
 * CryptUI.dll. It also blocks named issuers for any distribution other than training. Show fills
 * the native struct with the certificate handle, the subject's simple name and the owner window,
 * then calls the dialog. The properties-changed flag and the call's return value are both ignored.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.Crypro {
    public class CertificateHelper {
        /// <summary>
        /// Flag that stops the viewer offering to add the certificate to a store.
        /// </summary>
        public const int CRYPTUI_DISABLE_ADDTOSTORE = 0x00000010;

        [DllImport("CryptUI.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Boolean CryptUIDlgViewCertificate(
            ref CRYPTUI_VIEWCERTIFICATE_STRUCT pCertViewInfo,
            ref Boolean pfPropertiesChanged);

        /// <summary>
        /// Field order and types follow the native struct layout used in marshaling, so reordering
        /// or retyping fields would break the call.
        /// </summary>
        public struct CRYPTUI_VIEWCERTIFICATE_STRUCT {
            public Int32 dwSize;
            public IntPtr hwndParent;
            public Int32 dwFlags;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string szTitle;
            public IntPtr pCertContext;
            public IntPtr rgszPurposes;
            public Int32 cPurposes;
            //CRYPTUI_VIEWCERTIFICATE_STRUCT_CRYPTPROVDATA
            public IntPtr pCryptProviderData;
            public Boolean fpCryptProviderDataTrustedUsage;
            public Int32 idxSigner;
            public Int32 idxCert;
            public Boolean fCounterSigner;
            public Int32 idxCounterSigner;
            public Int32 cStores;
            public IntPtr rghStores;
            public Int32 cPropSheetPages;
            public IntPtr rgPropSheetPages;

            public Int32 nStartPage;
        }

        public static void Show(IWin32Window owner, X509Certificate2 cert) {
            var certStruct = new CRYPTUI_VIEWCERTIFICATE_STRUCT {
                dwSize = Marshal.SizeOf(typeof(CRYPTUI_VIEWCERTIFICATE_STRUCT)),
                pCertContext = cert.Handle,
                szTitle = cert.GetNameInfo(X509NameType.SimpleName, false),
                dwFlags = CRYPTUI_DISABLE_ADDTOSTORE,
                nStartPage = 0,
                hwndParent = owner.Handle
            };
            Boolean modalResult = false;
            CryptUIDlgViewCertificate(ref certStruct, ref modalResult);
        }

        public static void CheckCertificate(X509Certificate2 certificate, DistribType distribType) {
            //проверка сертификатов на степень боевитости
            if (distribType == DistribType.Training)
                return;
            // Passing true reads the issuer's simple name, not the subject's.
            var name = certificate.GetNameInfo(X509NameType.SimpleName, true);
            // Exact, case-sensitive match against two issuer names; any other issuer passes.
            if (name == "rbc-ZUBRUS-CA" || name == "Тестовый УЦ L=77") {
                throw new System.ApplicationException("Вы пытаетесь загрузить сертификат, который использовался на апробации.\nИспользование данных сертификатов на экзаменах запрещено.");
            }

        }
    }
}
