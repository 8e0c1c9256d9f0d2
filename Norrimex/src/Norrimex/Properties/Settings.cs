/*
 * Holds the plug-in's per-user options as typed properties over one settings store. Each getter
 * and setter goes through the base-class indexer with a key equal to the property's name, and the
 * default attribute gives the value used until a user value exists. The LocalFileSettingsProvider
 * attribute keeps saved values in a per-user configuration file. All callers share the Default
 * instance, so a value set anywhere is visible everywhere at once. It is written to disk only when
 * Save runs, and values that are set but never saved are lost when AutoCAD closes.
 */
namespace Norrimex.Properties
{
    /// <summary>
    /// The plug-in's user settings: drawing sizes and colours, PREGEO version and folder, benchmark,
    /// WGS84 export and view options (saved per user by Save()).
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, on first use of the type, and wrapped by Synchronized so that callers on
        /// different threads lock on the same object. A second instance made with new would be a
        /// separate copy whose changes Default would not see.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The indexer key must match the property name exactly, because the base class finds
        /// settings by reflecting over the properties. A key that names no property throws at first
        /// access, and renaming a property orphans the value saved under the old name, so it
        /// reverts to its default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Caposaldo
        {
            get { return ((string)(this["Caposaldo"])); }
            set { this["Caposaldo"] = value; }
        }

        /// <summary>
        /// Default attribute strings are turned into the property type by its type converter, so
        /// "0", "0.2" or "0.1" become doubles. They are read with the invariant culture, which
        /// keeps the dot as the decimal separator even where the system uses a comma.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double QuotaCaposaldo
        {
            get { return ((double)(this["QuotaCaposaldo"])); }
            set { this["QuotaCaposaldo"] = value; }
        }

        /// <summary>
        /// The circle radii and text heights below are separate entries, one for each kind named in
        /// the property, so each kind can be sized on its own. The defaults come in two sizes, 0.2
        /// and 0.1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public double RadiusCerchiStazioni
        {
            get { return ((double)(this["RadiusCerchiStazioni"])); }
            set { this["RadiusCerchiStazioni"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public double HeightTestiStazioni
        {
            get { return ((double)(this["HeightTestiStazioni"])); }
            set { this["HeightTestiStazioni"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double RadiusCerchiPunti
        {
            get { return ((double)(this["RadiusCerchiPunti"])); }
            set { this["RadiusCerchiPunti"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double HeightTestiPunti
        {
            get { return ((double)(this["HeightTestiPunti"])); }
            set { this["HeightTestiPunti"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public double RadiusCerchiPF
        {
            get { return ((double)(this["RadiusCerchiPF"])); }
            set { this["RadiusCerchiPF"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public double HeightTestiPF
        {
            get { return ((double)(this["HeightTestiPF"])); }
            set { this["HeightTestiPF"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double HeightTestiQuote
        {
            get { return ((double)(this["HeightTestiQuote"])); }
            set { this["HeightTestiQuote"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public double HeightTestiEstratto
        {
            get { return ((double)(this["HeightTestiEstratto"])); }
            set { this["HeightTestiEstratto"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double HeightVerticiEstratto
        {
            get { return ((double)(this["HeightVerticiEstratto"])); }
            set { this["HeightVerticiEstratto"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double HeightTestiCommenti
        {
            get { return ((double)(this["HeightTestiCommenti"])); }
            set { this["HeightTestiCommenti"] = value; }
        }

        /// <summary>
        /// Boolean defaults are the strings "True" and "False", converted like the other defaults.
        /// Among the switches below, only IsElabPianoQ, DrawPropostaColor and ViewIntro start as
        /// true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsDislivello
        {
            get { return ((bool)(this["IsDislivello"])); }
            set { this["IsDislivello"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsElabPianoQ
        {
            get { return ((bool)(this["IsElabPianoQ"])); }
            set { this["IsElabPianoQ"] = value; }
        }

        /// <summary>
        /// RototraslaFiduciali, IsMatrCovZero and IsElabGaussBoaga are independent flags. This
        /// class applies no rule between them, so which combinations occur depends only on the code
        /// that reads them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RototraslaFiduciali
        {
            get { return ((bool)(this["RototraslaFiduciali"])); }
            set { this["RototraslaFiduciali"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsMatrCovZero
        {
            get { return ((bool)(this["IsMatrCovZero"])); }
            set { this["IsMatrCovZero"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsViewWgs84Sess
        {
            get { return ((bool)(this["IsViewWgs84Sess"])); }
            set { this["IsViewWgs84Sess"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsExportPregeoDistRid
        {
            get { return ((bool)(this["IsExportPregeoDistRid"])); }
            set { this["IsExportPregeoDistRid"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsElabGaussBoaga
        {
            get { return ((bool)(this["IsElabGaussBoaga"])); }
            set { this["IsElabGaussBoaga"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DrawPointsonCommentLayer
        {
            get { return ((bool)(this["DrawPointsonCommentLayer"])); }
            set { this["DrawPointsonCommentLayer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PointsAsBlock
        {
            get { return ((bool)(this["PointsAsBlock"])); }
            set { this["PointsAsBlock"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DrawPropostaColor
        {
            get { return ((bool)(this["DrawPropostaColor"])); }
            set { this["DrawPropostaColor"] = value; }
        }

        /// <summary>
        /// The NORRIMEX command reads this after the licence check to decide whether the intro
        /// dialog opens. It stays true, so the intro shows on every start, until it is set to false
        /// and saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewIntro
        {
            get { return ((bool)(this["ViewIntro"])); }
            set { this["ViewIntro"] = value; }
        }

        /// <summary>
        /// Integer defaults are parsed the same way. An int entry holds whatever number is set,
        /// with no range check here, so any limits must be kept by the code that writes it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int NumeroCifreDec
        {
            get { return ((int)(this["NumeroCifreDec"])); }
            set { this["NumeroCifreDec"] = value; }
        }

        /// <summary>
        /// PregeoSelect has the same default of 3 as NumeroCifreDec but is a separate entry, so
        /// changing one never moves the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int PregeoSelect
        {
            get { return ((int)(this["PregeoSelect"])); }
            set { this["PregeoSelect"] = value; }
        }

        /// <summary>
        /// The attribute escapes the backslash, so the stored text contains a single backslash. The
        /// setting holds text only, and nothing here checks that the folder exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\PREGEO")]
        public string PathPregeo
        {
            get { return ((string)(this["PathPregeo"])); }
            set { this["PathPregeo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PregeoProvincia
        {
            get { return ((string)(this["PregeoProvincia"])); }
            set { this["PregeoProvincia"] = value; }
        }

        /// <summary>
        /// The layer names and the line style are plain text defaults passed on unchanged. Nothing
        /// here checks that a layer or line type with that name is present in the drawing.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CONTINUOUS")]
        public string LineStyleCollegamenti
        {
            get { return ((string)(this["LineStyleCollegamenti"])); }
            set { this["LineStyleCollegamenti"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CAT_PROPOSTA")]
        public string LayerCATProposta
        {
            get { return ((string)(this["LayerCATProposta"])); }
            set { this["LayerCATProposta"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CAT_AUTOALLESTITO_RASTER")]
        public string LayerCATAutoallestitoRaster
        {
            get { return ((string)(this["LayerCATAutoallestitoRaster"])); }
            set { this["LayerCATAutoallestitoRaster"] = value; }
        }

        /// <summary>
        /// The colour entries are plain integers. Several layers share the same default number, so
        /// they start in the same colour until one of them is changed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LayerCerchiStazioniColorIndex
        {
            get { return ((int)(this["LayerCerchiStazioniColorIndex"])); }
            set { this["LayerCerchiStazioniColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LayerTestiStazioniColorIndex
        {
            get { return ((int)(this["LayerTestiStazioniColorIndex"])); }
            set { this["LayerTestiStazioniColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int LayerCerchiPuntiColorIndex
        {
            get { return ((int)(this["LayerCerchiPuntiColorIndex"])); }
            set { this["LayerCerchiPuntiColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int LayerTestiPuntiColorIndex
        {
            get { return ((int)(this["LayerTestiPuntiColorIndex"])); }
            set { this["LayerTestiPuntiColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int LayerPianoQuotatoColorIndex
        {
            get { return ((int)(this["LayerPianoQuotatoColorIndex"])); }
            set { this["LayerPianoQuotatoColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int LayerCommentiColorIndex
        {
            get { return ((int)(this["LayerCommentiColorIndex"])); }
            set { this["LayerCommentiColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int LayerRILFiducialiColorIndex
        {
            get { return ((int)(this["LayerRILFiducialiColorIndex"])); }
            set { this["LayerRILFiducialiColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int LayerCollFiducialiColorIndex
        {
            get { return ((int)(this["LayerCollFiducialiColorIndex"])); }
            set { this["LayerCollFiducialiColorIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int LayerReteRilievoColorIndex
        {
            get { return ((int)(this["LayerReteRilievoColorIndex"])); }
            set { this["LayerReteRilievoColorIndex"] = value; }
        }

        /// <summary>
        /// While left at their defaults, Wgs84Columns and Wgs84SostGradi are empty text rather than
        /// null, and Wgs84Separator is a semicolon. A reader can therefore split or join on the
        /// separator without a null check.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Wgs84Columns
        {
            get { return ((string)(this["Wgs84Columns"])); }
            set { this["Wgs84Columns"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(";")]
        public string Wgs84Separator
        {
            get { return ((string)(this["Wgs84Separator"])); }
            set { this["Wgs84Separator"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Wgs84SostGradi
        {
            get { return ((string)(this["Wgs84SostGradi"])); }
            set { this["Wgs84SostGradi"] = value; }
        }

        /// <summary>
        /// Wgs84FusoGB and Wgs84FusoUTM are stored independently. Nothing here ties one to the
        /// other or limits their range.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Wgs84FusoGB
        {
            get { return ((int)(this["Wgs84FusoGB"])); }
            set { this["Wgs84FusoGB"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32")]
        public int Wgs84FusoUTM
        {
            get { return ((int)(this["Wgs84FusoUTM"])); }
            set { this["Wgs84FusoUTM"] = value; }
        }

        /// <summary>
        /// ZoomParticelle is a double with a default of 100. As with the other numbers, its unit
        /// and range are left to the code that uses it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double ZoomParticelle
        {
            get { return ((double)(this["ZoomParticelle"])); }
            set { this["ZoomParticelle"] = value; }
        }

        /// <summary>
        /// Starts as empty text, not null, so reading it before any culture has been saved gives an
        /// empty string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string g_csCurrentCulture
        {
            get { return ((string)(this["g_csCurrentCulture"])); }
            set { this["g_csCurrentCulture"] = value; }
        }

        /// <summary>
        /// LayerPoligoni defaults to its own name in capitals. A saved user value takes precedence,
        /// so changing the default here affects only users who have never saved another value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("POLIGONI")]
        public string LayerPoligoni
        {
            get { return ((string)(this["LayerPoligoni"])); }
            set { this["LayerPoligoni"] = value; }
        }
    }
}
