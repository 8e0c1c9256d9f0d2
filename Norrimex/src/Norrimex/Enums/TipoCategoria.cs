namespace Norrimex.Enums
{
    /// <summary>
    /// Tipo di categoria
    /// </summary>
    public class TipoCategoria
    {
        /// <summary>
        /// Categorie disponibili
        /// </summary>
        public enum eTipoCategoria : int
        {
            /// <summary>
            /// Values are fixed at 0, 1 and 2, so reordering or renumbering changes any value
            /// already stored as an int.
            /// </summary>
            Ordinaria = 0,
            Semplificata = 1,
            Speciale = 2,
        }

        /// <summary>
        /// Defaults to Ordinaria because the zero value is the enum default and the constructor
        /// sets nothing.
        /// </summary>
        private eTipoCategoria m_eCategoria;

        /// <summary>
        /// Categoria selezionata
        /// </summary>
        public eTipoCategoria Categoria
        {
            get { return m_eCategoria; }
            set { m_eCategoria = value; }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        public TipoCategoria()
        {
        }
    }
}
