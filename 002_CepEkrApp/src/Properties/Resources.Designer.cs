namespace Cep.Ekr.App.Properties {
    /// <summary>
    ///   Trieda prostriedkov so silne zadaným typom na vyhľadávanie lokalizovaných reťazcov atď.
    /// </summary>
    // Táto trieda bola automaticky vygenerovaná nástrojom triedy StronglyTypedResourceBuilder
    // vybavená balíkom ResGen alebo Visual Studiom.
    // Ak chcete pridať alebo odstrániť člen, upravte súbor .ResX a potom spustite znova ResGen
    // s možnosťou /str alebo znova zostavte projekt vo Visual Studiu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vráti inštanciu ResourceManager uloženú vo vyrovnávacej pamäti, ktorú používa táto trieda.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cep.Ekr.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prepíše vlastnosť CurrentUICulture aktuálneho vlákna pre všetky vyhľadávania prostriedkov pomocou tejto triedy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap adateoccurring_16x16 {
            get {
                object obj = ResourceManager.GetObject("adateoccurring_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap apply_32x32 {
            get {
                object obj = ResourceManager.GetObject("apply_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap assignto_32x32 {
            get {
                object obj = ResourceManager.GetObject("assignto_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cep_icon_32_px_turquoise {
            get {
                object obj = ResourceManager.GetObject("cep_icon_32_px_turquoise", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cepEkr {
            get {
                object obj = ResourceManager.GetObject("cepEkr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close_32x321 {
            get {
                object obj = ResourceManager.GetObject("close_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap customer_32x32 {
            get {
                object obj = ResourceManager.GetObject("customer_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap d_signer_32 {
            get {
                object obj = ResourceManager.GetObject("d.signer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap download_32x32 {
            get {
                object obj = ResourceManager.GetObject("download_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap employee_32x32 {
            get {
                object obj = ResourceManager.GetObject("employee_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_32x32 {
            get {
                object obj = ResourceManager.GetObject("export_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exportfile_32x32 {
            get {
                object obj = ResourceManager.GetObject("exportfile_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exportfile_32x321 {
            get {
                object obj = ResourceManager.GetObject("exportfile_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exporttopdf_32x32 {
            get {
                object obj = ResourceManager.GetObject("exporttopdf_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exporttopdf_32x321 {
            get {
                object obj = ResourceManager.GetObject("exporttopdf_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exporttoxml_32x32 {
            get {
                object obj = ResourceManager.GetObject("exporttoxml_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap find_32x32 {
            get {
                object obj = ResourceManager.GetObject("find_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradientbluedatabar_16x16 {
            get {
                object obj = ResourceManager.GetObject("gradientbluedatabar_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradientbluedatabar_32x32 {
            get {
                object obj = ResourceManager.GetObject("gradientbluedatabar_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradientgreendatabar_16x16 {
            get {
                object obj = ResourceManager.GetObject("gradientgreendatabar_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradientgreendatabar_32x32 {
            get {
                object obj = ResourceManager.GetObject("gradientgreendatabar_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradientorangedatabar_16x16 {
            get {
                object obj = ResourceManager.GetObject("gradientorangedatabar_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradientorangedatabar_32x32 {
            get {
                object obj = ResourceManager.GetObject("gradientorangedatabar_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap historyitem_32x32 {
            get {
                object obj = ResourceManager.GetObject("historyitem_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ide_32x32 {
            get {
                object obj = ResourceManager.GetObject("ide_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap listbox_32x32 {
            get {
                object obj = ResourceManager.GetObject("listbox_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mail_32x32 {
            get {
                object obj = ResourceManager.GetObject("mail_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mail_32x321 {
            get {
                object obj = ResourceManager.GetObject("mail_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap opendoc_32x32 {
            get {
                object obj = ResourceManager.GetObject("opendoc_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recurrence_32x32 {
            get {
                object obj = ResourceManager.GetObject("recurrence_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap save_32x32 {
            get {
                object obj = ResourceManager.GetObject("save_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveto_16x16 {
            get {
                object obj = ResourceManager.GetObject("saveto_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveto_32x32 {
            get {
                object obj = ResourceManager.GetObject("saveto_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveto_32x321 {
            get {
                object obj = ResourceManager.GetObject("saveto_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap send_32x32 {
            get {
                object obj = ResourceManager.GetObject("send_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sendpdf_32x32 {
            get {
                object obj = ResourceManager.GetObject("sendpdf_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hľadá prispôsobený zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sendpdf_32x321 {
            get {
                object obj = ResourceManager.GetObject("sendpdf_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
