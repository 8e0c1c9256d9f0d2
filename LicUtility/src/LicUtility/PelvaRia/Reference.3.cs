namespace LicUtility.PelvaRia {
    /// <summary>
    /// Rappresenta un oggetto MPTitolarita
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPTitolarita", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPTitolarita : MPBaseBusiness {

        /// <summary>
        /// Restituisce o imposta l&apos;anno nota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int AnnoNotaField;

        /// <summary>
        /// Restituisce o imposta l&apos;anno nota fine
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int AnnoNotaEndField;

        /// <summary>
        /// Restituisce o imposta il codice causale atto finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodeCausaleAttoEndField;

        /// <summary>
        /// Restituisce o imposta il codice causale atto genrrato
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodeCausaleAttoGenField;

        /// <summary>
        /// Restituisce o imposta il diritto
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodeDirittoField;

        /// <summary>
        /// Restituisce o imposta il codice comune
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodiceComuneField;

        /// <summary>
        /// Restituisce o imposta la data estrazione catasto
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> DataEstrazioneCatastoField;

        /// <summary>
        /// Restituisce o imposta la data registrazione atti
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DataRegAttiField;

        /// <summary>
        /// Restituisce o imposta la data registrazione atti finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DataRegAttiEndField;

        /// <summary>
        /// Restituisce o imposta la data di validità
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DataValiditaField;

        /// <summary>
        /// Restituisce o imposta la data di validità finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DataValiditaEndField;

        /// <summary>
        /// Restituisce o imposta la descrizione principale atto finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string DescrAttoEndField;

        /// <summary>
        /// Restituisce o imposta la descrizione principale atto generato
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string DescrAttoGenField;

        /// <summary>
        /// Restituisce o imposta l&apos;id building
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdBuildingField;

        /// <summary>
        /// Restituisce o imposta l&apos;id catasto building
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdImmobileCatastoField;

        /// <summary>
        /// Restituisce o imposta l&apos;id mutazione finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdMutazioneFinaleField;

        /// <summary>
        /// Restituisce o imposta l&apos;id mutazione iniziale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdMutazioneInizialeField;

        /// <summary>
        /// Restituisce o imposta l&apos;id persona
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdPersonField;

        /// <summary>
        /// Restituisce o imposta l&apos;id catasto soggetto soggetto
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdSoggettoCatastoField;

        /// <summary>
        /// Restituisce o imposta l&apos;id terreno
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdTerrainField;

        /// <summary>
        /// Restituisce o imposta l&apos;id titolarità
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int IdTitolaritaField;

        /// <summary>
        /// Restituisce o imposta il numero nota finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string NumNotaEndField;

        /// <summary>
        /// Restituisce o imposta il numero nota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string NumeroNotaField;

        /// <summary>
        /// Restituisce o imposta la partita
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string PartitaField;

        /// <summary>
        /// Restituisce o imposta il progressivo nota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string ProgrNotaField;

        /// <summary>
        /// Restituisce o imposta il progressivo nota finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string ProgrNotaEndField;

        /// <summary>
        /// Restituisce o imposta la quota denominatore
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private double QuotaDenominatoreField;

        /// <summary>
        /// Restituisce o imposta la quota nominatore
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private double QuotaNominatoreField;

        /// <summary>
        /// Restituisce o imposta il regime
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string RegimeField;

        /// <summary>
        /// Restituisce o imposta la sezione
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string SezioneField;

        /// <summary>
        /// Restituisce o imposta il soggetto di riferimento
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int SoggettoRifField;

        /// <summary>
        /// Restituisce o imposta la tipologia immobile
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string TipoImmobileField;

        /// <summary>
        /// Restituisce o imposta il tipo nota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string TipoNotaField;

        /// <summary>
        /// Restituisce o imposta il tipo nota finale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string TipoNotaEndField;

        /// <summary>
        /// Restituisce o imposta il tipo di soggetto
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string TipoSoggettoField;

        /// <summary>
        /// Restituisce o imposta il titolo non codificato
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string TitoloNoCodificatoField;

        /// <summary>
        /// Restituisce o imposta l&apos;anno nota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AnnoNota {
            get {
                return this.AnnoNotaField;
            }
            set {
                if ((this.AnnoNotaField.Equals(value) != true)) {
                    this.AnnoNotaField = value;
                    this.RaisePropertyChanged("AnnoNota");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;anno nota fine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AnnoNotaEnd {
            get {
                return this.AnnoNotaEndField;
            }
            set {
                if ((this.AnnoNotaEndField.Equals(value) != true)) {
                    this.AnnoNotaEndField = value;
                    this.RaisePropertyChanged("AnnoNotaEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il codice causale atto finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeCausaleAttoEnd {
            get {
                return this.CodeCausaleAttoEndField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeCausaleAttoEndField, value) != true)) {
                    this.CodeCausaleAttoEndField = value;
                    this.RaisePropertyChanged("CodeCausaleAttoEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il codice causale atto genrrato
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeCausaleAttoGen {
            get {
                return this.CodeCausaleAttoGenField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeCausaleAttoGenField, value) != true)) {
                    this.CodeCausaleAttoGenField = value;
                    this.RaisePropertyChanged("CodeCausaleAttoGen");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il diritto
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeDiritto {
            get {
                return this.CodeDirittoField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeDirittoField, value) != true)) {
                    this.CodeDirittoField = value;
                    this.RaisePropertyChanged("CodeDiritto");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il codice comune
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodiceComune {
            get {
                return this.CodiceComuneField;
            }
            set {
                if ((object.ReferenceEquals(this.CodiceComuneField, value) != true)) {
                    this.CodiceComuneField = value;
                    this.RaisePropertyChanged("CodiceComune");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la data estrazione catasto
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataEstrazioneCatasto {
            get {
                return this.DataEstrazioneCatastoField;
            }
            set {
                if ((this.DataEstrazioneCatastoField.Equals(value) != true)) {
                    this.DataEstrazioneCatastoField = value;
                    this.RaisePropertyChanged("DataEstrazioneCatasto");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la data registrazione atti
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataRegAtti {
            get {
                return this.DataRegAttiField;
            }
            set {
                if ((this.DataRegAttiField.Equals(value) != true)) {
                    this.DataRegAttiField = value;
                    this.RaisePropertyChanged("DataRegAtti");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la data registrazione atti finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataRegAttiEnd {
            get {
                return this.DataRegAttiEndField;
            }
            set {
                if ((this.DataRegAttiEndField.Equals(value) != true)) {
                    this.DataRegAttiEndField = value;
                    this.RaisePropertyChanged("DataRegAttiEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la data di validità
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataValidita {
            get {
                return this.DataValiditaField;
            }
            set {
                if ((this.DataValiditaField.Equals(value) != true)) {
                    this.DataValiditaField = value;
                    this.RaisePropertyChanged("DataValidita");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la data di validità finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataValiditaEnd {
            get {
                return this.DataValiditaEndField;
            }
            set {
                if ((this.DataValiditaEndField.Equals(value) != true)) {
                    this.DataValiditaEndField = value;
                    this.RaisePropertyChanged("DataValiditaEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la descrizione principale atto finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescrAttoEnd {
            get {
                return this.DescrAttoEndField;
            }
            set {
                if ((object.ReferenceEquals(this.DescrAttoEndField, value) != true)) {
                    this.DescrAttoEndField = value;
                    this.RaisePropertyChanged("DescrAttoEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la descrizione principale atto generato
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescrAttoGen {
            get {
                return this.DescrAttoGenField;
            }
            set {
                if ((object.ReferenceEquals(this.DescrAttoGenField, value) != true)) {
                    this.DescrAttoGenField = value;
                    this.RaisePropertyChanged("DescrAttoGen");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id building
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdBuilding {
            get {
                return this.IdBuildingField;
            }
            set {
                if ((this.IdBuildingField.Equals(value) != true)) {
                    this.IdBuildingField = value;
                    this.RaisePropertyChanged("IdBuilding");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id catasto building
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdImmobileCatasto {
            get {
                return this.IdImmobileCatastoField;
            }
            set {
                if ((this.IdImmobileCatastoField.Equals(value) != true)) {
                    this.IdImmobileCatastoField = value;
                    this.RaisePropertyChanged("IdImmobileCatasto");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id mutazione finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdMutazioneFinale {
            get {
                return this.IdMutazioneFinaleField;
            }
            set {
                if ((this.IdMutazioneFinaleField.Equals(value) != true)) {
                    this.IdMutazioneFinaleField = value;
                    this.RaisePropertyChanged("IdMutazioneFinale");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id mutazione iniziale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdMutazioneIniziale {
            get {
                return this.IdMutazioneInizialeField;
            }
            set {
                if ((this.IdMutazioneInizialeField.Equals(value) != true)) {
                    this.IdMutazioneInizialeField = value;
                    this.RaisePropertyChanged("IdMutazioneIniziale");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id persona
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdPerson {
            get {
                return this.IdPersonField;
            }
            set {
                if ((this.IdPersonField.Equals(value) != true)) {
                    this.IdPersonField = value;
                    this.RaisePropertyChanged("IdPerson");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id catasto soggetto soggetto
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdSoggettoCatasto {
            get {
                return this.IdSoggettoCatastoField;
            }
            set {
                if ((this.IdSoggettoCatastoField.Equals(value) != true)) {
                    this.IdSoggettoCatastoField = value;
                    this.RaisePropertyChanged("IdSoggettoCatasto");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id terreno
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdTerrain {
            get {
                return this.IdTerrainField;
            }
            set {
                if ((this.IdTerrainField.Equals(value) != true)) {
                    this.IdTerrainField = value;
                    this.RaisePropertyChanged("IdTerrain");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id titolarità
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdTitolarita {
            get {
                return this.IdTitolaritaField;
            }
            set {
                if ((this.IdTitolaritaField.Equals(value) != true)) {
                    this.IdTitolaritaField = value;
                    this.RaisePropertyChanged("IdTitolarita");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il numero nota finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumNotaEnd {
            get {
                return this.NumNotaEndField;
            }
            set {
                if ((object.ReferenceEquals(this.NumNotaEndField, value) != true)) {
                    this.NumNotaEndField = value;
                    this.RaisePropertyChanged("NumNotaEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il numero nota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumeroNota {
            get {
                return this.NumeroNotaField;
            }
            set {
                if ((object.ReferenceEquals(this.NumeroNotaField, value) != true)) {
                    this.NumeroNotaField = value;
                    this.RaisePropertyChanged("NumeroNota");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la partita
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Partita {
            get {
                return this.PartitaField;
            }
            set {
                if ((object.ReferenceEquals(this.PartitaField, value) != true)) {
                    this.PartitaField = value;
                    this.RaisePropertyChanged("Partita");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il progressivo nota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgrNota {
            get {
                return this.ProgrNotaField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgrNotaField, value) != true)) {
                    this.ProgrNotaField = value;
                    this.RaisePropertyChanged("ProgrNota");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il progressivo nota finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgrNotaEnd {
            get {
                return this.ProgrNotaEndField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgrNotaEndField, value) != true)) {
                    this.ProgrNotaEndField = value;
                    this.RaisePropertyChanged("ProgrNotaEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la quota denominatore
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double QuotaDenominatore {
            get {
                return this.QuotaDenominatoreField;
            }
            set {
                if ((this.QuotaDenominatoreField.Equals(value) != true)) {
                    this.QuotaDenominatoreField = value;
                    this.RaisePropertyChanged("QuotaDenominatore");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la quota nominatore
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double QuotaNominatore {
            get {
                return this.QuotaNominatoreField;
            }
            set {
                if ((this.QuotaNominatoreField.Equals(value) != true)) {
                    this.QuotaNominatoreField = value;
                    this.RaisePropertyChanged("QuotaNominatore");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il regime
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Regime {
            get {
                return this.RegimeField;
            }
            set {
                if ((object.ReferenceEquals(this.RegimeField, value) != true)) {
                    this.RegimeField = value;
                    this.RaisePropertyChanged("Regime");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la sezione
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sezione {
            get {
                return this.SezioneField;
            }
            set {
                if ((object.ReferenceEquals(this.SezioneField, value) != true)) {
                    this.SezioneField = value;
                    this.RaisePropertyChanged("Sezione");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il soggetto di riferimento
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SoggettoRif {
            get {
                return this.SoggettoRifField;
            }
            set {
                if ((this.SoggettoRifField.Equals(value) != true)) {
                    this.SoggettoRifField = value;
                    this.RaisePropertyChanged("SoggettoRif");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la tipologia immobile
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoImmobile {
            get {
                return this.TipoImmobileField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoImmobileField, value) != true)) {
                    this.TipoImmobileField = value;
                    this.RaisePropertyChanged("TipoImmobile");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il tipo nota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoNota {
            get {
                return this.TipoNotaField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoNotaField, value) != true)) {
                    this.TipoNotaField = value;
                    this.RaisePropertyChanged("TipoNota");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il tipo nota finale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoNotaEnd {
            get {
                return this.TipoNotaEndField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoNotaEndField, value) != true)) {
                    this.TipoNotaEndField = value;
                    this.RaisePropertyChanged("TipoNotaEnd");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il tipo di soggetto
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoSoggetto {
            get {
                return this.TipoSoggettoField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoSoggettoField, value) != true)) {
                    this.TipoSoggettoField = value;
                    this.RaisePropertyChanged("TipoSoggetto");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il titolo non codificato
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TitoloNoCodificato {
            get {
                return this.TitoloNoCodificatoField;
            }
            set {
                if ((object.ReferenceEquals(this.TitoloNoCodificatoField, value) != true)) {
                    this.TitoloNoCodificatoField = value;
                    this.RaisePropertyChanged("TitoloNoCodificato");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta un&apos;unità di misura
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPUnitMeasurement", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPUnitMeasurement : MPBaseBusiness {

        /// <summary>
        /// Codice unità di misura
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodeField;

        /// <summary>
        /// Restituisce o imposta lo stato
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private MPDefinitioneState StateField;

        /// <summary>
        /// Codice unità di misura
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta lo stato
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MPDefinitioneState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta una causale
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPInvoiceCost", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPInvoiceCost : MPBaseBusiness {

        /// <summary>
        /// Codice causale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodeField;

        /// <summary>
        /// Descrizione
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;

        /// <summary>
        /// Restituisce o imposta il riferimento normativo
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string RegulatoryReferenceField;

        /// <summary>
        /// Restituisce o imposta il valore dello stato
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private MPDefinitioneState StateField;

        /// <summary>
        /// Codice causale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la descrizione
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il riferimento normativo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegulatoryReference {
            get {
                return this.RegulatoryReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.RegulatoryReferenceField, value) != true)) {
                    this.RegulatoryReferenceField = value;
                    this.RaisePropertyChanged("RegulatoryReference");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il valore dello stato
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MPDefinitioneState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta un&apos;aliquota iva
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPVat", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPVat : MPBaseBusiness {

        /// <summary>
        /// Restituisce o imposta il codice
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string CodeField;

        /// <summary>
        /// Restituisce o imposta la descrizione
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;

        /// <summary>
        /// Restituisce o imposta il flag FC
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool FCField;

        /// <summary>
        /// Restituisce o imposta se l&apos;aliquota è di default
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool IsDefaultField;

        /// <summary>
        /// Restituisce o imposta la natura iva
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> NaturaIvaField;

        /// <summary>
        /// Restituisce o imposta se l&apos;aliquota non è deducibile
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool NotDeductibleField;

        /// <summary>
        /// Restiruisce o imposta lo stato
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private MPDefinitioneState StateField;

        /// <summary>
        /// Restituisce o imposta il valore
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private double ValueField;

        /// <summary>
        /// Restituisce o imposta il codice
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la descrizione
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il flag FC
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FC {
            get {
                return this.FCField;
            }
            set {
                if ((this.FCField.Equals(value) != true)) {
                    this.FCField = value;
                    this.RaisePropertyChanged("FC");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta se l&apos;aliquota è di default
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la natura iva
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NaturaIva {
            get {
                return this.NaturaIvaField;
            }
            set {
                if ((this.NaturaIvaField.Equals(value) != true)) {
                    this.NaturaIvaField = value;
                    this.RaisePropertyChanged("NaturaIva");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta se l&apos;aliquota non è deducibile
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotDeductible {
            get {
                return this.NotDeductibleField;
            }
            set {
                if ((this.NotDeductibleField.Equals(value) != true)) {
                    this.NotDeductibleField = value;
                    this.RaisePropertyChanged("NotDeductible");
                }
            }
        }

        /// <summary>
        /// Restiruisce o imposta lo stato
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MPDefinitioneState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il valore
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta il movimento contabile iva
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPVatMovement", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPVatMovement : MPBaseBusiness {

        /// <summary>
        /// Restituisce o imposta l&apos;id della registrazione contabile
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int AccountingJournalEntryIdField;

        /// <summary>
        /// Resitutisce o imposta l&apos;importo totale
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private decimal AmountTotalField;

        /// <summary>
        /// Restituisce o imposta l&apos;imponibile
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private decimal TaxableField;

        /// <summary>
        /// Restituisce o imposta l&apos;importo dell&apos;iva
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private decimal VatAmountField;

        /// <summary>
        /// Restituisce o imposta il codice dell&apos;aliquota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string VatCodeField;

        /// <summary>
        /// Restituisce o imposta l&apos;id dell&apos;aliquota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int VatIdField;

        /// <summary>
        /// Restituisce o imposta la percentuale dell&apos;aliquota
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private decimal VatPercField;

        /// <summary>
        /// Restituisce o imposta l&apos;id della registrazione contabile
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountingJournalEntryId {
            get {
                return this.AccountingJournalEntryIdField;
            }
            set {
                if ((this.AccountingJournalEntryIdField.Equals(value) != true)) {
                    this.AccountingJournalEntryIdField = value;
                    this.RaisePropertyChanged("AccountingJournalEntryId");
                }
            }
        }

        /// <summary>
        /// Resitutisce o imposta l&apos;importo totale
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountTotal {
            get {
                return this.AmountTotalField;
            }
            set {
                if ((this.AmountTotalField.Equals(value) != true)) {
                    this.AmountTotalField = value;
                    this.RaisePropertyChanged("AmountTotal");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;imponibile
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Taxable {
            get {
                return this.TaxableField;
            }
            set {
                if ((this.TaxableField.Equals(value) != true)) {
                    this.TaxableField = value;
                    this.RaisePropertyChanged("Taxable");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;importo dell&apos;iva
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VatAmount {
            get {
                return this.VatAmountField;
            }
            set {
                if ((this.VatAmountField.Equals(value) != true)) {
                    this.VatAmountField = value;
                    this.RaisePropertyChanged("VatAmount");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il codice dell&apos;aliquota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VatCode {
            get {
                return this.VatCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.VatCodeField, value) != true)) {
                    this.VatCodeField = value;
                    this.RaisePropertyChanged("VatCode");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id dell&apos;aliquota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VatId {
            get {
                return this.VatIdField;
            }
            set {
                if ((this.VatIdField.Equals(value) != true)) {
                    this.VatIdField = value;
                    this.RaisePropertyChanged("VatId");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la percentuale dell&apos;aliquota
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VatPerc {
            get {
                return this.VatPercField;
            }
            set {
                if ((this.VatPercField.Equals(value) != true)) {
                    this.VatPercField = value;
                    this.RaisePropertyChanged("VatPerc");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta un oggetto persona CRM
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPCrmPerson", Namespace="http://schemas.datacontract.org/2004/07/MPCrmCore.BO")]
    [System.SerializableAttribute()]
    public class MPCrmPerson : MPBaseBusiness {

        /// <summary>
        /// Restituisce o imposta se ha concesso di ricevere i contatti via email
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool ConsentToReceiveEmailsField;

        /// <summary>
        /// Restituisce o imposta se ha concesso di ricevere i contatti via telefonate
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool ConsentToReceivePhoneCallsField;

        /// <summary>
        /// Restituisce o imposta se ha concesso di ricevere i contatti via messaggio
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool ConsentToReceiveTextMessagesField;

        /// <summary>
        /// Restituisce o imposta se ha concesso l&apos;utilizzo dei propri dati personali
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private bool ConsentToUsePersonalDataField;

        /// <summary>
        /// Persona del Crm
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private MPPerson PersonField;

        /// <summary>
        /// Restituisce o imposta se ha concesso di ricevere i contatti via email
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ConsentToReceiveEmails {
            get {
                return this.ConsentToReceiveEmailsField;
            }
            set {
                if ((this.ConsentToReceiveEmailsField.Equals(value) != true)) {
                    this.ConsentToReceiveEmailsField = value;
                    this.RaisePropertyChanged("ConsentToReceiveEmails");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta se ha concesso di ricevere i contatti via telefonate
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ConsentToReceivePhoneCalls {
            get {
                return this.ConsentToReceivePhoneCallsField;
            }
            set {
                if ((this.ConsentToReceivePhoneCallsField.Equals(value) != true)) {
                    this.ConsentToReceivePhoneCallsField = value;
                    this.RaisePropertyChanged("ConsentToReceivePhoneCalls");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta se ha concesso di ricevere i contatti via messaggio
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ConsentToReceiveTextMessages {
            get {
                return this.ConsentToReceiveTextMessagesField;
            }
            set {
                if ((this.ConsentToReceiveTextMessagesField.Equals(value) != true)) {
                    this.ConsentToReceiveTextMessagesField = value;
                    this.RaisePropertyChanged("ConsentToReceiveTextMessages");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta se ha concesso l&apos;utilizzo dei propri dati personali
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ConsentToUsePersonalData {
            get {
                return this.ConsentToUsePersonalDataField;
            }
            set {
                if ((this.ConsentToUsePersonalDataField.Equals(value) != true)) {
                    this.ConsentToUsePersonalDataField = value;
                    this.RaisePropertyChanged("ConsentToUsePersonalData");
                }
            }
        }

        /// <summary>
        /// Persona del Crm
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MPPerson Person {
            get {
                return this.PersonField;
            }
            set {
                if ((object.ReferenceEquals(this.PersonField, value) != true)) {
                    this.PersonField = value;
                    this.RaisePropertyChanged("Person");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta un oggetto configurazione CRM
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPCrmConfiguration", Namespace="http://schemas.datacontract.org/2004/07/MPCrmCore.BO")]
    [System.SerializableAttribute()]
    public class MPCrmConfiguration : MPBaseBusiness {

        /// <summary>
        /// Restituisce o imposta l&apos;indirizzo della propria area riservata
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private string BaseUrlMyPageField;

        /// <summary>
        /// Restituisce o imposta l&apos;id della azienda
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int CompanyIdField;

        /// <summary>
        /// Restituisce o imposta la data di ingresso
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime EntryField;

        /// <summary>
        /// Restituisce o imposta l&apos;indirizzo della propria area riservata
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseUrlMyPage {
            get {
                return this.BaseUrlMyPageField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseUrlMyPageField, value) != true)) {
                    this.BaseUrlMyPageField = value;
                    this.RaisePropertyChanged("BaseUrlMyPage");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta l&apos;id della azienda
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CompanyId {
            get {
                return this.CompanyIdField;
            }
            set {
                if ((this.CompanyIdField.Equals(value) != true)) {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta la data di ingresso
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Entry {
            get {
                return this.EntryField;
            }
            set {
                if ((this.EntryField.Equals(value) != true)) {
                    this.EntryField = value;
                    this.RaisePropertyChanged("Entry");
                }
            }
        }
    }

    /// <summary>
    /// Rappresenta una struttura valore
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPKeyValuePairOfMPCategoryMPActivityktKu2Poa", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BOSupport")]
    [System.SerializableAttribute()]
    public struct MPKeyValuePairOfMPCategoryMPActivityktKu2Poa : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// Restituisce o imposta la chiave
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private MPCategory KeyField;

        /// <summary>
        /// Restituisce o imposta il valore
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private MPActivity ValueField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Restituisce o imposta la chiave
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MPCategory Key {
            get {
                return this.KeyField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyField, value) != true)) {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }

        /// <summary>
        /// Restituisce o imposta il valore
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MPActivity Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
