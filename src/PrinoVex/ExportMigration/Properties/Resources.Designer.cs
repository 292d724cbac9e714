using System.Globalization;
using System.Reflection;
using System.Resources;

namespace PrinoVex.ExportMigration.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceStore {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrinoVex.ExportMigration.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AboutsImage() {
            object obj = ResourceStore.GetObject("Abouts", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap AccessImage() {
            object obj = ResourceStore.GetObject("access", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap BackImage() {
            object obj = ResourceStore.GetObject("back", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Back3Image() {
            object obj = ResourceStore.GetObject("back3", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap CompleteImage() {
            object obj = ResourceStore.GetObject("complete", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap DeniedImage() {
            object obj = ResourceStore.GetObject("denied", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Icon DomainIcon() {
            object obj = ResourceStore.GetObject("domain", resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }

        internal static System.Drawing.Bitmap Ex2PstHeaderImage() {
            object obj = ResourceStore.GetObject("Ex2PST-Header", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap ExitImage() {
            object obj = ResourceStore.GetObject("EXIT", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap ExportImportWizardImage() {
            object obj = ResourceStore.GetObject("Export-Import-Wizard", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap ExportImportWizardNewImage() {
            object obj = ResourceStore.GetObject("Export-Import-Wizard-New", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GearsAnimImage() {
            object obj = ResourceStore.GetObject("gears_an", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GearsAnimFrame1Image() {
            object obj = ResourceStore.GetObject("gears_an1", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap HeaderExchangeExportImage() {
            object obj = ResourceStore.GetObject("Header_Exchange_Export", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap HelpImage() {
            object obj = ResourceStore.GetObject("helpp", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuAboutImage() {
            object obj = ResourceStore.GetObject("m_about", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuActivateImage() {
            object obj = ResourceStore.GetObject("m_activate", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuExitImage() {
            object obj = ResourceStore.GetObject("m_exit", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuExportPstImage() {
            object obj = ResourceStore.GetObject("m_export_pst", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuHelpContentImage() {
            object obj = ResourceStore.GetObject("m_help_content", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuHomeImage() {
            object obj = ResourceStore.GetObject("m_home", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuSupportOnlineImage() {
            object obj = ResourceStore.GetObject("m_suport_F_online", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap MenuViewReportImage() {
            object obj = ResourceStore.GetObject("m_view_report", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap PendingImage() {
            object obj = ResourceStore.GetObject("pending", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap ProcessingImage() {
            object obj = ResourceStore.GetObject("processing", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap SectionHeaderImage() {
            object obj = ResourceStore.GetObject("sectionheader", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap SplashExchangeExportImage() {
            object obj = ResourceStore.GetObject("Spalsh_Exchange_Export", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static string STR_PENDING {
            get {
                return ResourceStore.GetString("STR_PENDING", resourceCulture);
            }
        }

        internal static string InProgress {
            get {
                return ResourceStore.GetString("InProgress", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Success {
            get {
                object obj = ResourceStore.GetObject("Success", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap createuser_InProgress {
            get {
                object obj = ResourceStore.GetObject("createuser_InProgress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exo_exc_pic {
            get {
                object obj = ResourceStore.GetObject("exo_exc_pic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
