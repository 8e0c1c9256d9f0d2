/*
 * Gives the add-in one access point to AutoCAD's active document. The document, editor, database
 * and COM database properties are read through DocumentManager on each call, so they follow
 * whichever document is active. One AnDatabase instance and the DocumentDestroyed flag live as
 * long as this object, and AnDatabase checks that flag through Program.AnDocument before locking
 * the document.
 */
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

namespace Melbelix
{
    class AnDocument
    {
        public Document ActiveDocument { get { return Application.DocumentManager.MdiActiveDocument; } }
        public Editor ActiveEditor { get { return ActiveDocument.Editor; } }
        public Database ActiveDatabase { get { return ActiveDocument.Database; } }
        public AcadDatabase ActiveAcadDatabase { get { return (AcadDatabase)ActiveDatabase.AcadDatabase; } }
        AnDatabase m_cDatabase = new AnDatabase();
        /// <summary>
        /// False until it is set through the DocumentDestroyed property; nothing in this class sets
        /// it.
        /// </summary>
        bool m_bDocumentDestroyed;
        /// <summary>
        /// restituisce l'oggetto Database
        /// </summary>
        internal AnDatabase Database
        {
            get
            {
                return m_cDatabase;
            }
        }             
        /// <summary>
        /// true se il documento è stato distrutto.
        /// </summary>
        public bool DocumentDestroyed
        {
            get
            {
                return m_bDocumentDestroyed;
            }
            set
            {
                m_bDocumentDestroyed = value;
            }
        }
    }
}
