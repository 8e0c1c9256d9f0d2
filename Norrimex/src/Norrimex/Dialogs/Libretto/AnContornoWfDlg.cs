/*
 * Builds an ordered list of point names for a boundary, each with a color and a style code, plus
 * comment, parcel and parent-parcel text, and passes them to the engine to draw. Points are added
 * by typing a name and appending it, by inserting a blank row above the grid selection, or by
 * picking names repeatedly in the drawing. Picking also draws preview lines between consecutive
 * points. The grid is bound to the same list instance held in m_cPointsList. OK checks the list,
 * pauses the listener around DrawContorno and closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic; 
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Norrimex;
using Norrimex.LanguageRes;
using Norrimex.Properties;

using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadArx = Autodesk.AutoCAD.Runtime;
using AcadEd = Autodesk.AutoCAD.EditorInput;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadGeom = Autodesk.AutoCAD.Geometry;
using AcadMath = Autodesk.AutoCAD.Geometry.Matrix3d;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using AcadUtil = Autodesk.AutoCAD.Geometry.CoordinateSystem3d;
using AcadRx = Autodesk.AutoCAD.Runtime;


using DalneRex;

namespace Norrimex.Dialogs.Libretto
{
    public partial class AnContornoWfDlg : Form
    {
        /// <summary>
        /// In the second constructor this is the caller's list object, so appends and inserts made
        /// here change the caller's list too.
        /// </summary>
        List<AnGlobalPoint> m_cPointsList = null;

        /// <summary>
        /// Passed unchanged to DrawContorno; the parameterless constructor sets it to true.
        /// </summary>
        bool m_bIsNew;

        /// <summary>
        /// Setting this after construction does not update m_txtPart, and OK overwrites the field
        /// from the text box.
        /// </summary>
        public string Particella
        {
            get
            {
                return m_csPart;
            }
            set
            {
                m_csPart = value;
            }
        }
        public string PartMadre
        {
            get
            {
                return m_csPartMadre;
            }
            set
            {
                m_csPartMadre = value;
            }
        }
        /// <summary>
        /// The second constructor fills this from cPoly.Name, and OK replaces it with the text of
        /// m_txtName.
        /// </summary>
        public string Commento
        {
            get
            {
                return m_csCommento;
            }
            set
            {
                m_csCommento = value;
            }
        }

        string m_csCommento = "";
        string m_csPart = "";
        string m_csPartMadre = "";
        /// <summary>
        /// Stays null when the parameterless constructor is used; handed to DrawContorno as is.
        /// </summary>
        AnPolygon m_cPoly = null;

        /// <summary>
        /// Applied only to rows added by Append; the two combo handlers replace them when the
        /// selection changes.
        /// </summary>
        string m_csStyleDefault = "C";
        string m_csColorDefault = "N";

        /// <summary>
        /// A new boundary, starting from an empty point list.
        /// </summary>
        public AnContornoWfDlg()
        {
            // InitiDlg uses the designer controls, so it must run after InitializeComponent.
            InitializeComponent();
            InitiDlg();
            m_bIsNew = true;
            m_cPointsList = new List<AnGlobalPoint>();
            m_dgPoints.DataSource = m_cPointsList;
        }

        public AnContornoWfDlg(AnPolygon cPoly, ref List<AnGlobalPoint> cPointsList,
            string csPart, string csPartMadre, double dArea, double dPerimetro,
            bool bIsNew)
        {
            InitializeComponent();
            InitiDlg();
            m_cPoly = cPoly;
            if (cPoly != null)
                m_csCommento = cPoly.Name;
           
            m_bIsNew = bIsNew;
            m_cPointsList = cPointsList;
            m_dgPoints.DataSource = m_cPointsList;

            // With AutoGenerateColumns still at its default, binding can add a column for every
            // property of the point type, so only the three columns bound to Nome, Colore and
            // Stile are left visible.
            foreach (DataGridViewColumn colum in m_dgPoints.Columns)
            {
                if (colum.DataPropertyName == "Nome" ||
                    colum.DataPropertyName == "Colore" ||
                    colum.DataPropertyName == "Stile")
                    colum.Visible = true;
                else
                    colum.Visible = false;
            }

            // Zero is treated as no value and leaves the box empty; "f3" keeps three decimals,
            // e.g. 12.3456 shows as "12.346".
            if (dArea != 0)
                m_txtArea.Text = dArea.ToString("f3");
            if (dPerimetro != 0)
                m_txtPerimetro.Text = dPerimetro.ToString("f3");
            m_txtPart.Text = csPart;
            m_txtPartMadre.Text = csPartMadre;
            m_txtName.Text = m_csCommento;
        }

        private void InitiDlg()
        {

            this.Text = Language.AnBoundary;
            m_lblTitle.Text = Language.Boundary;
            m_lblComment.Text = Language.Comment;
            m_lblNameVertex.Text = Language.NameVertex;

            m_btnAccoda.Text = Language.Append;
            m_lblArea.Text = Language.Area ;
            m_lblLunghezza.Text = Language.Length;
            m_lblParticella.Text = "Particella";
            m_lblParticellaMadre.Text = "Pat. Madre";

            m_btnAdd.Text = Language.AddPoint;
            m_btnCampiona.Text = Language.SampleGraph + ">>";
            m_btnCancel.Text = Language.Cancel;

            DataGridViewColumn vertexNameCol = new DataGridViewTextBoxColumn();
            vertexNameCol.DataPropertyName = "Nome";
            vertexNameCol.HeaderText = Language.Point;
            vertexNameCol.Name = Language.Point;
            vertexNameCol.Width = 135;
            m_dgPoints.Columns.Add(vertexNameCol);

            DataGridViewComboBoxColumn vertexColorCol = new DataGridViewComboBoxColumn();
            vertexColorCol.DataPropertyName = "Colore";
            vertexColorCol.HeaderText = Language.Color;
            vertexColorCol.Name = Language.Color;
            vertexColorCol.Width = 100;
            // A bound Colore value missing from these items makes the DataGridView raise its
            // DataError event for that cell.
            vertexColorCol.Items.AddRange(new object[] { "N", "R" });
            
            vertexColorCol.FlatStyle = FlatStyle.System;
            m_dgPoints.Columns.Add(vertexColorCol);

            DataGridViewComboBoxColumn vertexStyleCol = new DataGridViewComboBoxColumn();
            vertexStyleCol.DataPropertyName = "Stile";
            vertexStyleCol.HeaderText = Language.Type;
            vertexStyleCol.Name = Language.Type;
            vertexStyleCol.Width = 100;
            vertexStyleCol.Items.AddRange(new object[] { "C", "T", "P" });
            
            vertexStyleCol.FlatStyle = FlatStyle.System;
            m_dgPoints.Columns.Add(vertexStyleCol);

            // Setting the index raises SelectedIndexChanged, which stores "N" and "C" as the
            // defaults.
            m_cmbRowColor.SelectedIndex = 0;
            m_cmbRowStyle.SelectedIndex = 0;
        }

        /// <summary>
        /// m_bIsActive blocks re-entry while picking is running. Names are added until
        /// SelectPointName returns a positive value. Lines are then drawn between each consecutive
        /// pair in the whole list, including points that were already there: A,B,C gives A-B and
        /// B-C, with no closing line C-A.
        /// </summary>
        private void m_btnCampiona_Click(object sender, EventArgs e)
        {
            if (m_bIsActive)
                return;

            try
            {
                string csPreviousP = "";
                double dPrevEast = 0;
                double dPrevNorth = 0;
                double dPrevElev = 0;
                m_bIsActive = true;
                while (true)
                {
                    string csPoint;
                    if (AnMenuController.SelectPointName(out csPoint) > 0)
                        break;
                    // Picked points get no color or style, unlike rows added through Append.
                    AnGlobalPoint pt = new AnGlobalPoint(csPoint, "");
                    m_cPointsList.Add(pt);
                }

                // The grid is refreshed before coordinates are looked up, so picked names appear
                // even if a later lookup throws.
                UpdatePointGrid();

                foreach (AnGlobalPoint pt in m_cPointsList)
                {
                    double dEast, dNorth, dElev;
                    int type;
                    Program.EngineMng.GetCoord(pt.Nome, out dEast, out dNorth, out dElev, out type);

                    if (csPreviousP != "")
                    {
                        long id;
                        string layer = Settings.Default.LayerPoligoni;
                        Program.PromptMng.AddLine(dPrevEast, dPrevNorth, dPrevElev, dEast, dNorth, dElev, layer, out id);
                        Program.PromptMng.SetEntityColor(id, 5);
                    }
                    csPreviousP = pt.Nome;
                    dPrevEast = dEast;
                    dPrevNorth = dNorth;
                    dPrevElev = dElev;
                }
                // The flag is cleared on both the normal and the exception path so that the button
                // works again.
                m_bIsActive = false;
            }
            catch (System.Exception ex)
            {
                Program.MessageBox(ex.Message);
                m_bIsActive = false;
            }
        }

        /// <summary>
        /// A plain List raises no change notifications, so a new BindingSource is bound each time
        /// to make the grid show added or inserted rows.
        /// </summary>
        void UpdatePointGrid()
        {
            if (m_cPointsList == null)
                return;

            m_dgPoints.AutoGenerateColumns = false;
            BindingSource source = new BindingSource();
            source.DataSource = m_cPointsList;
 
            m_dgPoints.DataSource = source;
        }

        /// <summary>
        /// An empty name is rejected; otherwise the point goes at the end of the list with the
        /// current default color and style.
        /// </summary>
        private void m_btnAccoda_Click(object sender, EventArgs e)
        {
            string csPName = m_txtPointName.Text;

            if (string.IsNullOrEmpty(csPName))
            {
                Program.MessageBox(Language.msgvertexNameNoIns);
                return;
            }

            AnGlobalPoint pt = new AnGlobalPoint(csPName, "");
            pt.Colore = m_csColorDefault;
            pt.Stile = m_csStyleDefault;
            m_cPointsList.Add(pt);
            UpdatePointGrid();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        bool m_bIsActive = false;

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // The text boxes are copied before validation, so the properties hold the edited text
            // even when validation fails.
            m_csCommento = m_txtName.Text;
            m_csPart = m_txtPart.Text;
            m_csPartMadre = m_txtPartMadre.Text;

            if (m_cPointsList.Count <= 1)
            {
                Program.MessageBox(Language.msgSelTwoPoints);
                return;
            }

            // Stops at the first bad row and reports it 1-based: index 2 is reported as row 3.
            for (int i = 0; i < m_cPointsList.Count; i++)
            {
                AnGlobalPoint pt = m_cPointsList[i];

                if (string.IsNullOrEmpty(pt.Nome))
                {
                    Program.MessageBox(Language.msgNamePointRow + " " + (i + 1) + " " + Language.msgNotInsert);
                    return;
                }

                if (!Program.EngineMng.ExistPoint(pt.Nome))
                {
                    Program.MessageBox(Language.msgAttPoint + " " + pt.Nome + " " + Language.msgNotFound);
                    return;
                }
            }
            // The listener is held only while the boundary is drawn; the dialog then closes with OK.
            Program.StopListner();

            // m_csCommento, Particella and PartMadre all read the fields that were just filled
            // from the text boxes.
            Program.EngineMng.DrawContorno(m_bIsNew, m_cPoly,m_csCommento, Particella, PartMadre, m_cPointsList);

            Program.StartListner();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_cmbRowColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes only the default for rows appended later; rows already in the grid keep
            // their values.
            m_csColorDefault = string.IsNullOrEmpty(m_cmbRowColor.SelectedItem.ToString()) ? m_csColorDefault : m_cmbRowColor.SelectedItem.ToString();
        }

        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            AddNewRow("");
        }

        /// <summary>
        /// The new point is inserted at the index of the selected row, so that row and the rows
        /// after it move down. Nothing is added when no row is selected, e.g. when the grid is
        /// empty. The blank name has to be typed in the grid, because OK rejects empty names.
        /// </summary>
        private void AddNewRow(string csName)
        {
            m_dgPoints.BeginEdit(false);
            if (m_dgPoints.SelectedRows.Count == 0)
                return;
            int nDgRowSel = m_dgPoints.SelectedRows[0].Index;
            m_cPointsList.Insert(nDgRowSel, new AnGlobalPoint(csName, ""));
            UpdatePointGrid();
            m_dgPoints.EndEdit();
        }

        private void m_cmbRowStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo items are single letters, so the fallback to the previous default applies
            // only to an empty item text.
            m_csStyleDefault = string.IsNullOrEmpty(m_cmbRowStyle.SelectedItem.ToString()) ? m_csStyleDefault : m_cmbRowStyle.SelectedItem.ToString();
        }
    }
}
