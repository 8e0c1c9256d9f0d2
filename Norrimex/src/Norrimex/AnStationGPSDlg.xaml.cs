/*
 * Lets the user edit a GPS base station and the points measured from it, in a WPF dialog. The
 * constructor copies the station's fields into the controls and binds three grids to the station's
 * PointsList. Most buttons and menu items then change that PointsList directly, either themselves
 * or through Program.EngineMng, and call UpdateGriglie to redraw the grids. Only the OK handler
 * copies the header text boxes, radio buttons and DOP combo back onto the station. Point vertices
 * are kept as X/Y/Z offsets from the base vertex typed in the dialog, and AnConvertCoord converts
 * between them and WGS84 latitude, longitude and height.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Globalization;
using DalneRex;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using Norrimex.LanguageRes;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridTextColumn = System.Windows.Controls.DataGridTextColumn;
using DataGridRowEventArgs = System.Windows.Controls.DataGridRowEventArgs;
using DataGridColumnHeader = System.Windows.Controls.Primitives.DataGridColumnHeader;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnStationGPSDlg.xaml
    /// </summary>
    public partial class AnStationGPSDlg : System.Windows.Window
    {
        #region member
        /// <summary>
        /// The station being edited, whose PointsList feeds all three grids; ChangeStationGPS and
        /// StationGpsUnion take it by ref, so after those calls it may be a different object.
        /// </summary>
        AnGlobalStationGPS m_cStGps;
        /// <summary>
        /// Set to the same object that the constructor receives, so at first it refers to the
        /// station being edited, not to a separate copy.
        /// </summary>
        AnGlobalStationGPS m_cStGpsPrec;
        /// <summary>
        /// Stations offered in AnStaionsSelDlg when the user merges other stations into this one.
        /// </summary>
        List<AnGlobalStationGPS> m_cStationsOtherList;
        /// <summary>
        /// Direction used by the next header click; it flips after every click, so the first sort
        /// is ascending and the second descending.
        /// </summary>
        bool m_bAscending = true;
        #endregion
        #region property
        public AnGlobalStationGPS StationGps
        {
            get { return m_cStGps; }
            set { m_cStGps = value; }
        }
        public AnGlobalStationGPS StationGpsPrec
        {
            get { return m_cStGpsPrec; }
            set { m_cStGpsPrec = value; }
        }
        #endregion

        #region Constructor
        public AnStationGPSDlg(AnGlobalStationGPS cStGps, List<AnGlobalStationGPS> cStationsOtherList)
        {
            InitializeComponent();

            m_cmbDOP.DisplayMemberPath = "Name";
            m_cmbDOP.ItemsSource = Program.DOPValues;

            m_cmbDOPPunti.DisplayMemberPath = "Name";
            m_cmbDOPPunti.ItemsSource = Program.DOPValues;
            // Starts with no selection, so the handler returns at -1 and asks about changing every
            // point's DOP only once the user picks a value.
            m_cmbDOPPunti.SelectedIndex = -1;

            m_cStGps = cStGps;
            m_cStGpsPrec = cStGps;
            m_cStationsOtherList = cStationsOtherList;
            // Initialize fills the text fields from its argument but binds the grids to
            // m_cStGps.PointsList, so the field must be assigned first and must be the same
            // station.
            Initialize(cStGps);
        }

        /// <summary>
        /// Set form content from stazioneGps's attributes.
        /// </summary>
        /// <param name="cStGps"></param>
        private void Initialize(AnGlobalStationGPS cStGps)
        {
            m_txtNomeStazione.Text = cStGps.Name;
            m_txtCommStazione.Text = cStGps.Commento;
            m_txtHAnt.Text = cStGps.HAntenna.ToString();
            m_txtVertexBX.Text = cStGps.VertexBX.ToString();
            m_txtVertexBY.Text = cStGps.VertexBY.ToString();
            m_txtVertexBZ.Text = cStGps.VertexBZ.ToString();
            m_txtDataInizio.Text = cStGps.DataInizio;
            m_txtDataFine.Text = cStGps.DataFine;

            // The paired radio buttons are set to opposite values (Baseline/RTK, single/dual
            // frequency, GDOP/PDOP), and OK reads back only the first of each pair.
            m_rbBaseline.IsChecked = cStGps.IsBaseline;
            //Se le date di inizio e di fine non sono presenti allora
            //inizializzale con la data del momento corrente.
            if (string.IsNullOrEmpty(m_txtDataInizio.Text))
                m_txtDataInizio.Text = DateTime.Now.ToString("ddMMyyyy-HH:mm");
            // The default is day, month and four-digit year, then a hyphen and the 24-hour time as
            // hours and minutes.
            if (string.IsNullOrEmpty(m_txtDataFine.Text))
                m_txtDataFine.Text = DateTime.Now.ToString("ddMMyyyy-HH:mm");

            m_rbRTK.IsChecked = !cStGps.IsBaseline;
            m_rbMonoFreq.IsChecked = cStGps.IsMonoFreq;
            m_rbDoppiaFreq.IsChecked = !cStGps.IsMonoFreq;

            m_rbGDOP.IsChecked = cStGps.IsGDOP;
            m_rbPDOP.IsChecked = !cStGps.IsGDOP;

            // ValueDOP counts from 1 and combo indexes from 0: ValueDOP 3 selects index 2, and
            // ValueDOP 0 gives -1, which shows no selection.
            m_cmbDOP.SelectedIndex = cStGps.ValueDOP - 1;

            // Popola la griglia listaPunti
            m_dgPoints.ItemsSource = null;
            // All three grids share the same collection instance, so adding or removing a point
            // shows up in every grid.
            m_dgPoints.ItemsSource = m_cStGps.PointsList;
            
            // Popola la griglia listaCoord
            if (Properties.Settings.Default.IsViewWgs84Sess)
            {
                (m_dgWgs84.Columns[2] as DataGridTextColumn).Binding = new System.Windows.Data.Binding("LatSess");
                (m_dgWgs84.Columns[3] as DataGridTextColumn).Binding = new System.Windows.Data.Binding("LongSess");
            }
            // When the session setting is on, columns 2 and 3 are rebound to the session latitude
            // and longitude; nothing here rebinds them back.
            m_dgWgs84.ItemsSource = null;
            m_dgWgs84.ItemsSource = m_cStGps.PointsList;

            // Popola la griglia listaCoord
            m_dgCoord.ItemsSource = null;
            m_dgCoord.ItemsSource = m_cStGps.PointsList;
            // The names combo lists the station first and then each of its points, so index 0 is
            // always the station itself.
            List<AnGlobalStationGPS> cStationsList = new List<AnGlobalStationGPS>();
            cStationsList.Add(cStGps);
            cStationsList.AddRange(cStGps.PointsList);
            m_cmbNames.DisplayMemberPath = "Name";
            m_cmbNames.ItemsSource = cStationsList;
            // Selecting index 0 can raise SelectionChanged, but the handler returns there because
            // the selected name equals m_cStGps.Name.
            m_cmbNames.SelectedIndex = 0;
        }


        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only here are the header controls written back; numbers go through
            // AnUtility.ConvertToDouble.
            m_cStGps.Name = m_txtNomeStazione.Text;
            m_cStGps.Commento = m_txtCommStazione.Text;
            m_cStGps.HAntenna = AnUtility.ConvertToDouble(m_txtHAnt.Text);
            m_cStGps.VertexBX = AnUtility.ConvertToDouble(m_txtVertexBX.Text);
            m_cStGps.VertexBY = AnUtility.ConvertToDouble(m_txtVertexBY.Text);
            m_cStGps.VertexBZ = AnUtility.ConvertToDouble(m_txtVertexBZ.Text);
            m_cStGps.DataInizio = m_txtDataInizio.Text;
            m_cStGps.DataFine = m_txtDataFine.Text;

            // IsChecked is a nullable bool, so this cast needs the radio button to hold true or
            // false.
            m_cStGps.IsBaseline = (bool)m_rbBaseline.IsChecked;
            m_cStGps.IsMonoFreq = (bool)m_rbMonoFreq.IsChecked;
            
            m_cStGps.IsGDOP = (bool)m_rbGDOP.IsChecked;
            // Reverses the mapping in Initialize: index 2 stores ValueDOP 3, and no selection (-1)
            // stores 0.
            m_cStGps.ValueDOP = m_cmbDOP.SelectedIndex + 1;

            DialogResult = true;
            Close();
        }
        
        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Returns false without copying the header fields, but changes made earlier through
            // the grids and point buttons are already in m_cStGps.PointsList.
            DialogResult = false;
            Close();
        }
        #endregion
        #region methods
        /// <summary>
        /// Aggiornamento delle griglie e di tutti i controlli relativi a tale stazione GPS.
        /// </summary>
        private void UpdateGriglie()
        {
            // Popola la griglia listaPunti
            m_dgPoints.ItemsSource = m_cStGps.PointsList;
            // Refresh makes each grid re-read its items, so changes made in place, such as renamed
            // points, appear even when the collection object is unchanged.
            m_dgPoints.Items.Refresh();

            // Popola la griglia listaCoord
            m_dgWgs84.ItemsSource = m_cStGps.PointsList;
            m_dgWgs84.Items.Refresh();

            // Popola la griglia listaCoord
            m_dgCoord.ItemsSource = m_cStGps.PointsList;
            m_dgCoord.Items.Refresh();
        }

        private void m_cmbNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_cmbNames.SelectedItem == null) return;

            AnGlobalStationGPS cStGpsTemp = m_cmbNames.SelectedItem as AnGlobalStationGPS;
            // Choosing the entry whose name matches the current station does nothing, so names are
            // what identify the current base.
            if (cStGpsTemp.Name == m_cStGps.Name) return;
            if (!Program.MessageBox(LanguageRes.Language.msgSureChangeBase, true)) return;

            // The engine may swap m_cStGps through the ref argument; Initialize then rebuilds
            // every control and resets the names combo to the new station at index 0.
            Program.EngineMng.ChangeStationGPS(ref m_cStGps, cStGpsTemp.Name);
            Initialize(m_cStGps);
        }

        private void m_btnAddPoints_Click(object sender, RoutedEventArgs e)
        {
            AnPoint3d pt3d;
            int ret;
            while (true)
            {
                // Keeps prompting until SelectPoint returns a non-zero code, measuring one GPS
                // point under this station's name for each point picked.
                ret = Program.PromptMng.SelectPoint(LanguageRes.Language.msgSelPoint, false, null, out pt3d);
                if (ret != 0) break;

                string name = "";
                Program.EngineMng.MeasureGPS(m_cStGps.Name, ref name, "", pt3d.X, pt3d.Y, pt3d.Z, 0, true, null);
            }

            ObservableCollection<AnGlobalStationGPS> listPoints;
            // Replaces the whole point list with the engine's copy, so points added by MeasureGPS
            // appear in the grids.
            Program.EngineMng.GetStationGpsPoints(m_cStGps.Name, out listPoints);
            m_cStGps.PointsList = listPoints;
            UpdateGriglie();
        }

        private void m_btnRinomina_Click(object sender, RoutedEventArgs e)
        {
            bool bAll = false;
            // With no rows selected, the user can confirm renaming every point instead of
            // cancelling.
            if (m_dgPoints.SelectedItems.Count == 0)
            {
                if (!Program.MessageBox(LanguageRes.Language.msgNoPointsRename, true)) return;
                bAll = true;
            }

            string csPrefix = m_txtNomeStazione.Text;
            // Uses the station name as currently typed, which may not be saved yet, to ask the
            // engine for the suggested starting name.
            AnRenamePointsDlg dlg = new AnRenamePointsDlg(Program.EngineMng.GetNextPointName(csPrefix), false, false);
            if (!Program.ShowDialog(dlg)) return;
            int iName = dlg.PointName;
            // Names are consecutive integers from the dialog's value: starting at 7 with three
            // points gives "7", "8" and "9".
            if (bAll)
            {
                for (int i = 0; i < m_cStGps.PointsList.Count; i++)
                {
                    AnGlobalStationGPS stGps = m_cStGps.PointsList[i];
                    stGps.Name = iName.ToString();
                    // Writes the item back into its slot, which the collection reports as a
                    // replacement.
                    m_cStGps.PointsList[i] = stGps;
                    iName++;
                }
            }
            else
            {
                // Names follow the order of SelectedItems, which may differ from the row order in
                // the grid.
                for (int i = 0; i < m_dgPoints.SelectedItems.Count; i++)
                {
                    (m_dgPoints.SelectedItems[i] as AnGlobalStationGPS).Name = iName.ToString();
                    iName++;
                }
            }

            UpdateGriglie();
        }

        private void m_btnInsertPnt_Click(object sender, RoutedEventArgs e)
        {
            double dVertX = AnUtility.ConvertToDouble(m_txtVertexBX.Text);
            double dVertY = AnUtility.ConvertToDouble(m_txtVertexBY.Text);
            double dVertZ = AnUtility.ConvertToDouble(m_txtVertexBZ.Text);
            // Unlike the rename path, this uses the saved station name rather than the text box as
            // the prefix.
            string csPrefix = m_cStGps.Name;
            string csName = Program.EngineMng.GetNextPointName(csPrefix);
            AnPointGpsInsDlg dlg = new AnPointGpsInsDlg(csPrefix, csName, 0, 0, 0, false, dVertX, dVertY, dVertZ);
            if (!Program.ShowDialog(dlg)) return;

            // The new point stores the dialog's DX/DY/DZ as offsets from the base vertex, not as
            // absolute coordinates.
            AnGlobalStationGPS stGps = new AnGlobalStationGPS(dlg.PointName);
            stGps.Commento = dlg.Commento;
            stGps.VertexBX = dlg.DX;
            stGps.VertexBY = dlg.DY;
            stGps.VertexBZ = dlg.DZ;

            double dLong;
            double dLat;
            double dHeight;
            // The absolute position is the typed base vertex plus the offset, and it is converted
            // to get the geographic values.
            AnConvertCoord.ConvertCartesianeToWGS84(dVertX + dlg.DX, dVertY + dlg.DY, dVertZ + dlg.DZ, out dLat, out dLong, out dHeight);
            // ConvertCartesianeToWGS84 gives the longitude first, so here dLat holds the longitude
            // and dLong the latitude: Latitudine takes dLong and Longitudine dLat.
            stGps.Latitudine = AnConvertCoord.GetGradi(dLong);
            stGps.Longitudine = AnConvertCoord.GetGradi(dLat);
            stGps.Altitudine = dHeight;

            // Adding to the bound collection updates the grids; UpdateGriglie also refreshes row
            // contents.
            m_cStGps.PointsList.Add(stGps);
            UpdateGriglie();
        }

        private void m_btnAddStation_Click(object sender, RoutedEventArgs e)
        {
            AnStaionsSelDlg dlg = new AnStaionsSelDlg(m_cStationsOtherList);
            if (!Program.ShowDialog(dlg)) return;

            List<AnGlobalStationGPS> listStationGps = dlg.StationsSeList;
            // Merges the chosen stations' points into this one, and dlg.DelBasiGps is passed on to
            // say whether the merged bases are deleted.
            Program.EngineMng.StationGpsUnion(ref m_cStGps, listStationGps, dlg.DelBasiGps);
            
            UpdateGriglie();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.Source as MenuItem;
            if (mi == null) return;

            // The menu item's Tag picks the action; any other tag does nothing.
            string strClick = mi.Tag.ToString();

            switch (strClick)
            {
                case "Taglia":
                    CutRows();
                    break;
                case "Copia":
                    CopyRows();
                    break;
                case "Incolla":
                    PasteRows();
                    break;
            }
        }

        private void CopyRows()
        {
            string strData = "";

            // Does nothing when no row is selected, so the clipboard keeps its earlier contents.
            if (m_dgPoints.SelectedItems.Count == 0) return;

            for (int i = 0; i < m_dgPoints.SelectedItems.Count; i++)
            {
                AnGlobalStationGPS stGps = m_dgPoints.SelectedItems[i] as AnGlobalStationGPS;
                // Each point becomes one line built by its ToString, and PasteRows reads that line
                // back as '|'-separated fields.
                strData += stGps.ToString() + "\n";
            }

            DataObject data = new DataObject();
            data.SetData(strData);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);
        }

        private void CutRows()
        {
            string strData = "";

            if (m_dgPoints.SelectedItems.Count == 0) return;

            // The count is read first and index 0 is taken each time, because removing a point
            // from the bound list also removes it from the grid's selection.
            int iCount = m_dgPoints.SelectedItems.Count;
            for (int i = 0; i < iCount; i++)
            {
                AnGlobalStationGPS stGps = m_dgPoints.SelectedItems[0] as AnGlobalStationGPS;
                m_cStGps.PointsList.Remove(stGps);
                strData += stGps.ToString() + "\n";
            }

            DataObject data = new DataObject();
            data.SetData(strData);
            Clipboard.SetDataObject(data, true);
        }

        private void PasteRows()
        {
            DataObject dataObject = Clipboard.GetDataObject() as DataObject;
            if (dataObject == null) return;

            // Pasting needs a selected row, because that is where insertion starts.
            int iIndex = m_dgPoints.SelectedIndex;
            if (iIndex < 0) return;

            if (dataObject.GetDataPresent(System.Windows.DataFormats.Text))
            {
                // The text is split on "\n"; the empty piece after the last line, and any other
                // blank line, is skipped.
                string[] palette = dataObject.GetData(DataFormats.Text).ToString().Split(new string[] { "\n" }, StringSplitOptions.None);
                foreach (string strStGps in palette)
                {
                    if (string.IsNullOrEmpty(strStGps)) continue;

                    string[] pal = strStGps.Split('|');

                    // Only lines with exactly 15 fields are pasted: name, comment, three vertex
                    // offsets, antenna height, RMS, GDOP flag, DOP value, then the six covariance
                    // terms.
                    if (pal.Length == 15)
                    {
                        AnGlobalStationGPS stGps = new AnGlobalStationGPS(pal[0], pal[1], null);
                        stGps.VertexBX = AnUtility.ConvertToDouble(pal[2]);
                        stGps.VertexBY = AnUtility.ConvertToDouble(pal[3]);
                        stGps.VertexBZ = AnUtility.ConvertToDouble(pal[4]);
                        stGps.HAntenna = AnUtility.ConvertToDouble(pal[5]);
                        stGps.RMS = AnUtility.ConvertToDouble(pal[6]);
                        // Any text other than exactly "True" leaves IsGDOP at the value set by the
                        // constructor.
                        if (pal[7] == "True")
                            stGps.IsGDOP = true;
                        // The DOP value is parsed as a double and then cut down to an int.
                        stGps.ValueDOP = (int)AnUtility.ConvertToDouble(pal[8]);
                        stGps.CovarianceXX = AnUtility.ConvertToDouble(pal[9]);
                        stGps.CovarianceXY = AnUtility.ConvertToDouble(pal[10]);
                        stGps.CovarianceXZ = AnUtility.ConvertToDouble(pal[11]);
                        stGps.CovarianceYY = AnUtility.ConvertToDouble(pal[12]);
                        stGps.CovarianceYZ = AnUtility.ConvertToDouble(pal[13]);
                        stGps.CovarianceZZ = AnUtility.ConvertToDouble(pal[14]);

                        // Inserts at the selected row and moves the index forward, so the pasted
                        // order is kept: with row 2 selected, three lines land at 2, 3 and 4. When
                        // the index passes the end of the list, points are added at the end.
                        if (iIndex >= m_cStGps.PointsList.Count)
                        {
                            m_cStGps.PointsList.Add(new AnGlobalStationGPS(stGps));
                        }
                        else
                        {
                            m_cStGps.PointsList.Insert(iIndex++, new AnGlobalStationGPS(stGps));
                        }
                    }
                }
            }
        }

        private void m_dgPoints_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show the index starting at 0.
            e.Row.Header = (e.Row.GetIndex()).ToString();
        }

        /// <summary>
        /// Returns the item's position starting at 1, padded to two digits: index 4 gives "05",
        /// while 123 gives "124" with no cutting.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object item = values[0];
            var index = (values[1] as DataGrid).Items.IndexOf(item) + 1;
            return index.ToString().PadLeft(2, '0');
        }

        private void columnHeader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGridColumnHeader columnHeader = sender as DataGridColumnHeader;
                if (columnHeader != null)
                {
                    string strHeader = columnHeader.Column.Header.ToString().Trim();

                    // The sorted list replaces PointsList, and UpdateGriglie then rebinds all
                    // three grids to it.
                    m_cStGps.PointsList = GetOrderPoints(strHeader, m_bAscending);

                    UpdateGriglie();

                    // The direction flips even when the header is not sortable and the list is
                    // unchanged.
                    m_bAscending = !m_bAscending;
                }

            }
            catch (Exception ex)
            {
                // Any exception from sorting or rebinding is shown to the user rather than passed
                // on.
                Program.MessageBox(ex.Message);
            }

        }

        public ObservableCollection<AnGlobalStationGPS> GetOrderPoints(string sortColumn, bool ascending)
        {
            int iCount = m_cStGps.PointsList.Count;

            ObservableCollection<AnGlobalStationGPS> PointsList = new ObservableCollection<AnGlobalStationGPS>();
            // Only the "Nome" header sorts; every other header returns the current list itself.
            if (sortColumn == "Nome")
            {
                // Names are compared as strings, so "10" comes before "9".
                PointsList = new ObservableCollection<AnGlobalStationGPS>(m_cStGps.PointsList.OrderBy(p => p.Name));
            }
            else return m_cStGps.PointsList;

            // Descending order is the ascending list reversed.
            PointsList = ascending ? PointsList : new ObservableCollection<AnGlobalStationGPS>(PointsList.Reverse());
            
            return PointsList;
        }

        private void m_dgPoints_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Insert only works with a row selected.
            if (m_dgPoints.SelectedIndex == -1) return;

            if (e.Key == System.Windows.Input.Key.Insert)
            {
                AddNewRow("");
            }
        }

        private void AddNewRow(string csName)
        {
            if (m_dgPoints.SelectedItems.Count == 0) return;

            int iIndex = m_dgPoints.SelectedIndex;
            // The blank point is inserted at the selected index, above the selected row, which
            // moves down by one.
            m_cStGps.PointsList.Insert(iIndex, new AnGlobalStationGPS(csName));
            UpdateGriglie();
        }

        private void m_cmbDOPPunti_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards against the -1 set in the constructor and any selection reset.
            if (m_cmbDOPPunti.SelectedIndex == -1) return;

            if (!Program.MessageBox(LanguageRes.Language.msgChangeDOPValues, true)) return;

            // The combo counts from 0 and DOP from 1: picking index 1 sets every point's ValueDOP
            // to 2.
            int iIndexDOP = m_cmbDOPPunti.SelectedIndex + 1;

            // modifica il valore DOP di tutti i punti.
            for (int i = 0; i < m_cStGps.PointsList.Count; i++)
            {
                AnGlobalStationGPS stGps = m_cStGps.PointsList[i];
                stGps.ValueDOP = iIndexDOP;
                m_cStGps.PointsList[i] = stGps;
            }

            UpdateGriglie();
        }

        private void m_btnCoordWgs84_Click(object sender, RoutedEventArgs e)
        {
            double Latitude, Longitude, Altitude;
            double dVertX = AnUtility.ConvertToDouble(m_txtVertexBX.Text);
            double dVertY = AnUtility.ConvertToDouble(m_txtVertexBY.Text);
            double dVertZ = AnUtility.ConvertToDouble(m_txtVertexBZ.Text);
            
            // The outputs are received as Longitude first, then Latitude, the same order that the
            // comment in the insert-point handler describes.
            AnConvertCoord.ConvertCartesianeToWGS84(dVertX, dVertY, dVertZ, out Longitude, out Latitude, out Altitude);

            string csLongitude = "";
            string csLatitude = "";
            string csAltitude = "";
            // Prefills only when both X and Y are non-zero; otherwise the dialog opens with blank
            // fields. Altitude is never prefilled.
            if (dVertX != 0 && dVertY != 0)
            {
                csLongitude = AnConvertCoord.DegToDms(AnConvertCoord.GetGradi(Longitude));
                csLatitude = AnConvertCoord.DegToDms(AnConvertCoord.GetGradi(Latitude));
                csAltitude = "";
            }
            AnCoorWgs84Dlg dlg = new AnCoorWgs84Dlg(csLongitude, csLatitude, csAltitude);
            if (!Program.ShowDialog(dlg)) return;
            // The dialog's angles are turned into radians before the conversion back to cartesian.
            Longitude = AnConvertCoord.GetRadianti(dlg.Longitude);
            Latitude = AnConvertCoord.GetRadianti(dlg.Latitude);
            Altitude = dlg.Altitude;
            
            // The result only goes into the text boxes; the station's vertex changes only if OK is
            // pressed afterwards.
            AnConvertCoord.ConvertWGS84ToCartesiane(Longitude, Latitude, Altitude, out dVertX, out dVertY, out dVertZ);

            // Written with three decimals.
            m_txtVertexBX.Text = dVertX.ToString("f3");
            m_txtVertexBY.Text = dVertY.ToString("f3");
            m_txtVertexBZ.Text = dVertZ.ToString("f3");
        }
        
        private void MenuItemSavePoint_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgPoints.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoPointSel);
                return;
            }

            // Each selected point becomes a known-point record with its name, comment, latitude,
            // longitude and altitude as height.
            List<AnPuntoNoto> listPuntiNoti = new List<AnPuntoNoto>();
            for (int i = 0; i < m_dgPoints.SelectedItems.Count; i++)
            {
                AnGlobalStationGPS stGps = m_dgPoints.SelectedItems[i] as AnGlobalStationGPS;
                AnPuntoNoto pt = new AnPuntoNoto();
                pt.Name = stGps.Name;
                pt.Commento = stGps.Commento;
                pt.Latitudine = stGps.Latitudine;
                pt.Longitudine = stGps.Longitudine;
                pt.Quota = stGps.Altitudine;
                listPuntiNoti.Add(pt);
            }
            
            // Hands the records to AddPuntiNoti with the shared known-points file path; the
            // success message then follows with no check of a result.
            AnPuntiNotiMng.AddPuntiNoti(AnCommon.PuntiNotiFilePath, listPuntiNoti);

            Program.MessageBox(LanguageRes.Language.msgPointsGpsSuccess);
        }

        private void m_btnInsertPointsGps_Click(object sender, RoutedEventArgs e)
        {
            AnCode cCode;
            ObservableCollection<AnCode> codeList;
            // Loads the code list once, before the loop, so every imported point's comment can be
            // matched against it.
            AnCodiciMng.LoadCodici(AnCommon.GestCodiciFilePath, out codeList);
            double dVertX = AnUtility.ConvertToDouble(m_txtVertexBX.Text);
            double dVertY = AnUtility.ConvertToDouble(m_txtVertexBY.Text);
            double dVertZ = AnUtility.ConvertToDouble(m_txtVertexBZ.Text);

            List<AnPuntoNoto> pointsList = AnMenuController.GestionePuntiNoti(true);
            foreach (AnPuntoNoto pt in pointsList)
            {
                AnGlobalStationGPS stGps = new AnGlobalStationGPS(pt.Name);
                stGps.Commento = pt.Commento;
                // When the comment matches a code, the comment is replaced by that code's value.
                if (AnCodiciMng.GetCode(codeList, stGps.Commento, out cCode))
                {
                    stGps.Commento = cCode.Value.ToString();
                }
                stGps.Latitudine = pt.Latitudine;
                stGps.Longitudine = pt.Longitudine;
                stGps.Altitudine = pt.Quota;
                double VertX;
                double VertY;
                double VertZ;
                double Latitude = AnConvertCoord.GetRadianti(pt.Latitudine);
                // Longitude, Latitude, Altitude
                AnConvertCoord.ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(pt.Longitudine), Latitude, pt.Quota, out VertX, out VertY, out VertZ);
                // Stored as offsets from the typed base: an absolute X of 4500000.5 with base X
                // 4499990.0 gives VertexBX 10.5.
                stGps.VertexBX = VertX - dVertX;
                stGps.VertexBY = VertY - dVertY;
                stGps.VertexBZ = VertZ - dVertZ;
                m_cStGps.PointsList.Add(stGps);
            }
            
            UpdateGriglie();
        }

        private void MenuItemComments_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgPoints.SelectedItems.Count == 0 && !Program.MessageBox(LanguageRes.Language.msgNoPointSel, false)) return;
            
            AnCommentoDlg dlg = new AnCommentoDlg("", true);
            if (!Program.ShowDialog(dlg)) return;

            string csComm = dlg.Commento;
            for (int i = 0; i < m_dgPoints.SelectedItems.Count; i++)
            {
                AnGlobalStationGPS stGps = m_dgPoints.SelectedItems[i] as AnGlobalStationGPS;
                stGps.Commento = csComm;
            }

            UpdateGriglie();
        }

        private void m_btnCatchGraphic_Click(object sender, RoutedEventArgs e)
        {
            double dLatitude = 0;
            double dLongitude = 0;
            double dAltitude = 0;
            // The picker starts at the first point's position, or at 0/0 when the list is empty.
            if (m_cStGps.PointsList.Count > 0)
            {
                dLatitude = m_cStGps.PointsList[0].Latitudine;
                dLongitude = m_cStGps.PointsList[0].Longitudine;
            }
            
            // If no coordinate is caught, no point is added.
            if (!AnWgs84CoordMng.CatchCoordFromGE(ref dLatitude, ref dLongitude, ref dAltitude)) return;

            double dVertX = AnUtility.ConvertToDouble(m_txtVertexBX.Text);
            double dVertY = AnUtility.ConvertToDouble(m_txtVertexBY.Text);
            double dVertZ = AnUtility.ConvertToDouble(m_txtVertexBZ.Text);

            string csPrefix = m_txtNomeStazione.Text;
            string csName = Program.EngineMng.GetNextPointName(csPrefix);

            AnGlobalStationGPS stGps = new AnGlobalStationGPS("");
            stGps.Name = csName;
            stGps.Latitudine = dLatitude;
            stGps.Longitudine = dLongitude;
            stGps.Altitudine = dAltitude;

            // Degrees are stored on the point before the locals are converted to radians for the
            // cartesian step.
            dLatitude = AnConvertCoord.GetRadianti(dLatitude);
            dLongitude = AnConvertCoord.GetRadianti(dLongitude);

            // Longitude, Latitude, Altitude
            double VertX;
            double VertY;
            double VertZ;
            // The cartesian vertex is computed at zero height, and the caught altitude is kept
            // only in Altitudine.
            AnConvertCoord.ConvertWGS84ToCartesiane(dLongitude, dLatitude, 0, out VertX, out VertY, out VertZ);
            stGps.VertexBX = VertX - dVertX;
            stGps.VertexBY = VertY - dVertY;
            stGps.VertexBZ = VertZ - dVertZ;

            // The new point goes at the end of the list and takes the next name from the engine
            // for the typed station name.
            m_cStGps.PointsList.Add(stGps);
            UpdateGriglie();
        }

        
        #endregion

    }
}
