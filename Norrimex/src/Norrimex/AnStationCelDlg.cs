/*
 * Edits one station's name, comment, instrument height, visibility flag and point list in a window
 * with two grids bound to the same PointsList, only one of them visible, chosen by a persisted
 * setting and switched by two radio buttons. Grid edits, row insertion, clipboard cut/copy/paste,
 * bulk rename, comment, angle shifts and find-replace all change m_cStation.PointsList directly.
 * OK validates the list, runs a per-point calculation and only then writes the header fields back.
 * Other buttons use Program.EngineMng and Program.PromptMng to pick points in the drawing, zoom
 * and link. Nearly every handler branches on m_bIsDislivello and acts on the grid that is showing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls;
using System.Windows.Input;

using DalneRex;
using System.Windows.Controls.Primitives;
using Norrimex.Properties;
using DataGridRow = System.Windows.Controls.DataGridRow;
using SelectedCellsChangedEventArgs = System.Windows.Controls.SelectedCellsChangedEventArgs;

namespace Norrimex
{
    //----------------------------------------------------------------------------
	/// <summary>
	///   Classe di gestione del dialogo della stazione
	/// </summary>
    public partial class AnStationCelDlg : Window
    {
        /// <summary>
        /// Station being edited; both grids bind to its PointsList, and handlers that replace that
        /// collection (adding points, sorting) rebind the visible grid afterwards.
        /// </summary>
        private AnGlobalStation                 m_cStation;
        /// <summary>
        /// Picks which grid is visible and active, and which per-point calculation OK runs; loaded
        /// from Settings in InitializeControls and changed only by the two radio handlers.
        /// </summary>
        private bool                            m_bIsDislivello;
        /// <summary>
        /// Sort direction for the next header click; starts ascending and is flipped after every
        /// click on a header.
        /// </summary>
        private bool                            m_bAscending = true;
        //------------------------------------------------------------------------
        public                                  AnStationCelDlg(ref AnGlobalStation cStation)
        {
            // Must run first, since InitializeControls writes to the named controls it creates.
            InitializeComponent();
            m_cStation = cStation;
            // m_cStation is set before this call because checking a radio button here raises its
            // Checked handler, which binds the grid to PointsList.
            InitializeControls();
			// setting inizio
            if (m_cStation.Show) BtnShowHide.Content = "Hide";
            else BtnShowHide.Content = "Show";
			// setting fine
        }
        //------------------------------------------------------------------------
        private void                            InitializeControls()
        {
            // With no station the fields stay blank and no radio is checked here, so no grid gets
            // bound.
            if (m_cStation == null) return;
            m_txtNomeStazione.Text = m_cStation.Name;
            m_txtCommStazione.Text = m_cStation.Commento;
            // Three decimals, e.g. 1.5 shows as "1.500"; OK parses the text back with
            // AnUtility.ConvertToDouble.
            m_txthStrum.Text = m_cStation.HStrum.ToString("f3");
            m_bIsDislivello = Settings.Default.IsDislivello;
            // Checking a radio runs m_rbDislivello_Checked or m_rbInclinata_Checked, which shows
            // and binds the matching grid and saves the setting.
            if (m_bIsDislivello) m_rbDislivello.IsChecked = true;
            else m_rbInclinata.IsChecked = true;
        }
        //------------------------------------------------------------------------
        private void                            InitGriglia()
        {
            // Shows one grid, hides the other and binds the shown one to the shared PointsList.
            if (m_bIsDislivello)
            {
                m_dgPointsIncl.Visibility = Visibility.Hidden;
                m_dgPointsDisl.Visibility = Visibility.Visible;
                // Clearing ItemsSource first makes the grid rebind even when it already holds this
                // same collection, because setting a dependency property to its current value
                // raises no change.
                m_dgPointsDisl.ItemsSource = null;
                m_dgPointsDisl.ItemsSource = m_cStation.PointsList;
            }
            else
            {
                m_dgPointsDisl.Visibility = Visibility.Hidden;
                m_dgPointsIncl.Visibility = Visibility.Visible;
                m_dgPointsIncl.ItemsSource = null;
                m_dgPointsIncl.ItemsSource = m_cStation.PointsList;
            }
        }
        #region EVENTI CONTROLLI

        /// <summary>
        /// Runs once the window is loaded and the grid laid out, so row 0's cell can be found and
        /// focused and typing starts in the first point's first column; skipped when the list is
        /// empty.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_bIsDislivello)
            {
                m_dgPointsDisl.Focus();
                if (m_cStation.PointsList.Count > 0)
                {
                    m_dgPointsDisl.SelectedIndex = 0;
                    var pCell = DataGridHelper.GetCell(m_dgPointsDisl, 0, 0);
                    pCell.Focus();
                }
            }
            else
            {
                m_dgPointsIncl.Focus();
                if (m_cStation.PointsList.Count > 0)
                {
                    m_dgPointsIncl.SelectedIndex = 0;
                    var pCell = DataGridHelper.GetCell(m_dgPointsIncl, 0, 0);
                    pCell.Focus();
                }
            }
        }

        /// <summary>
        /// Dispatches context menu commands by the item's Tag string; the tags must match these
        /// Italian literals exactly, and any other tag does nothing.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Don't assume that the source IS the MenuItem!
            MenuItem z = e.Source as MenuItem;
            if (z == null) return;
            string sTag = (z.Tag).ToString();
            switch (sTag)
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
                case "Inserisci Riga":
                    AddNewRow();
                    break;
            }
        }

        /// <summary>
        /// When the selection reaches the last column of the row whose index equals the point
        /// count, one past the last point as with the grid's blank new-item row, focus is sent back
        /// to that row's first column. Example: with 3 points, rows 0–2 hold data and this applies
        /// to row 3.
        /// </summary>
        private void m_dgPoints_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (m_bIsDislivello)
            {
                var act = m_dgPointsDisl.CurrentColumn;
                // IndexOf gives -1 when there is no current column, so the test below then fails.
                int xcor = m_dgPointsDisl.Columns.IndexOf(act);
                DataGridRow pSelRow = DataGridHelper.GetSelectedRow(m_dgPointsDisl);
                if (pSelRow == null) return;
                int yCor = pSelRow.GetIndex();
                if (yCor == m_cStation.PointsList.Count && xcor == m_dgPointsDisl.Columns.Count - 1)
                {
                    var pCell = DataGridHelper.GetCell(m_dgPointsDisl, yCor, 0);
                    pCell.Focus();
                }
            }
            else
            {
                var act = m_dgPointsIncl.CurrentColumn;
                int xcor = m_dgPointsIncl.Columns.IndexOf(act);
                DataGridRow pSelRow = DataGridHelper.GetSelectedRow(m_dgPointsIncl);
                if (pSelRow == null) return;
                int yCor = pSelRow.GetIndex();
                if (yCor == m_cStation.PointsList.Count && xcor == m_dgPointsIncl.Columns.Count - 1)
                {
                    var pCell = DataGridHelper.GetCell(m_dgPointsIncl, yCor, 0);
                    pCell.Focus();
                }
            }
        }

        /// <summary>
        /// Handles Return in the preview phase, before the grid's own handling, to move through
        /// cells. On the last column of the last point it appends a new point and focuses its first
        /// cell; on the last column of another row it selects the next row.
        /// </summary>
        private void m_dgPoints_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (m_bIsDislivello)
            {
                // Without a selected row the key is left to the grid.
                if (m_dgPointsDisl.SelectedIndex == -1) return;
                var spw = e.OriginalSource as UIElement;
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    // The column index is taken before MoveFocus, which changes the current
                    // column.
                    var cc = m_dgPointsDisl.CurrentColumn;
                    int xcor = m_dgPointsDisl.Columns.IndexOf(cc);
                    spw.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    var pSelRow = DataGridHelper.GetSelectedRow(m_dgPointsDisl);
                    if (pSelRow == null) return;
                    var yCor = pSelRow.GetIndex();
                    // Example: with 5 points, Return on row 4 in the last column takes this
                    // branch, while row 2 in the last column takes the next one.
                    if (yCor == m_cStation.PointsList.Count - 1 && xcor == m_dgPointsDisl.Columns.Count - 1)
                    {
                        AnGlobalPoint pLast = m_dgPointsDisl.Items[yCor] as AnGlobalPoint;
                        // aggiorno il nome se nella forma non primitiva ovvero es. 123
                        string sName = "";
                        int i32Name = -1;
                        // A numeric name is incremented, so "123" gives "124"; a name like "A12"
                        // fails TryParse and the new point gets an empty name, which OK rejects
                        // until one is typed.
                        if (Int32.TryParse(pLast.Nome, out i32Name)) sName = (i32Name + 1).ToString();
                        AnGlobalPoint pNew = new AnGlobalPoint();
                        pNew.Nome = sName;
                        // Only the prism height is carried over from the previous point.
                        pNew.HPrisma = pLast.HPrisma;
                        m_cStation.PointsList.Add(pNew);
                        // Marking the key handled keeps the grid from also acting on this Return.
                        e.Handled = true;
                        // Selects the appended row so its first cell can be found and focused.
                        m_dgPointsDisl.SelectedIndex = m_cStation.PointsList.Count - 1;
                        var pCell = DataGridHelper.GetCell(m_dgPointsDisl, m_cStation.PointsList.Count - 1, 0);
                        pCell.Focus();
                    }
                    else if (xcor == m_dgPointsDisl.Columns.Count - 1)
                    {
                        // Moves the selection to the following row so editing continues there.
                        m_dgPointsDisl.SelectedIndex = yCor + 1;
                        e.Handled = true;
                        spw.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    else
                    {
                        e.Handled = true;
                        spw.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
            else
            {
                if (m_dgPointsIncl.SelectedIndex == -1) return;
                var spw = e.OriginalSource as UIElement;
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    var cc = m_dgPointsIncl.CurrentColumn;
                    int xcor = m_dgPointsIncl.Columns.IndexOf(cc);
                    spw.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    var pSelRow = DataGridHelper.GetSelectedRow(m_dgPointsIncl);
                    if (pSelRow == null) return;
                    var yCor = pSelRow.GetIndex();
                    if (yCor == m_cStation.PointsList.Count - 1 && xcor == m_dgPointsIncl.Columns.Count - 1)
                    {
                        AnGlobalPoint pLast = m_dgPointsIncl.Items[yCor] as AnGlobalPoint;
                        AnGlobalPoint pNew = new AnGlobalPoint();
                        // aggiorno il nome se nella forma non primitiva ovvero es. 123
                        string sName = "";
                        int i32Name = -1;
                        if (Int32.TryParse(pLast.Nome, out i32Name)) sName = (i32Name + 1).ToString();
                        pNew.Nome = sName;
                        pNew.HPrisma = pLast.HPrisma;
                        // The inclined grid also gives new points an AngZenitale of 100, while the
                        // level grid keeps the value set by AnGlobalPoint's constructor.
                        pNew.AngZenitale = 100;
                        m_cStation.PointsList.Add(pNew);
                        e.Handled = true;
                        m_dgPointsIncl.SelectedIndex = m_cStation.PointsList.Count - 1;
                        var pCell = DataGridHelper.GetCell(m_dgPointsIncl, m_cStation.PointsList.Count - 1, 0);
                        pCell.Focus();
                    }
                    else if (xcor == m_dgPointsIncl.Columns.Count - 1)
                    {
                        m_dgPointsIncl.SelectedIndex = yCor + 1;
                        e.Handled = true;
                        spw.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    else
                    {
                        e.Handled = true;
                        spw.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }

        /// <summary>
        /// Insert adds an empty row above the selected one through AddNewRow.
        /// </summary>
        private void TheDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert)
                AddNewRow();
        }

        private void m_dgPointsDisl_KeyUp(object sender, KeyEventArgs e)
        {
            var pSelRow = DataGridHelper.GetSelectedRow(m_dgPointsDisl);
            // Checked on key release with Keyboard.IsKeyDown, so left Ctrl must still be held when
            // the letter is released; right Ctrl does not trigger these shortcuts.
            if (e.Key == Key.C && Keyboard.IsKeyDown(Key.LeftCtrl))
                CopyRows();
            else if (e.Key == Key.V && Keyboard.IsKeyDown(Key.LeftCtrl))
                PasteRows();
            else if (e.Key == Key.X && Keyboard.IsKeyDown(Key.LeftCtrl))
                CutRows();
        }

        private void m_dgPointsIncl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.C && Keyboard.IsKeyDown(Key.LeftCtrl))
                CopyRows();
            else if (e.Key == Key.V && Keyboard.IsKeyDown(Key.LeftCtrl))
                PasteRows();
            else if (e.Key == Key.X && Keyboard.IsKeyDown(Key.LeftCtrl))
                CutRows();
        }

        #endregion
        //-----------------------------------------------------------------
        private void                            AddNewRow()
        {
            // Needs a selected row in the active grid; otherwise nothing is inserted.
            if (m_bIsDislivello)
            {
                if (m_dgPointsDisl.SelectedIndex == -1) return;
                AddNewRow("");
            }
            else
            {
                if (m_dgPointsIncl.SelectedIndex == -1) return;
                AddNewRow("");
            }
        }
        //-----------------------------------------------------------------
        private void                            AddNewRow(string csName)
        {
            // Inserts at the selected index, pushing the selected point down: with SelectedIndex 2
            // the new point takes index 2 and the old one moves to 3. Callers here pass "", so the
            // row starts nameless and OK rejects it until named.
            if (m_bIsDislivello)
            {
                int nIndex = m_dgPointsDisl.SelectedIndex;
                m_cStation.PointsList.Insert(nIndex, new AnGlobalPoint(csName, ""));
            }
            else
            {
                int nIndex = m_dgPointsIncl.SelectedIndex;
                m_cStation.PointsList.Insert(nIndex, new AnGlobalPoint(csName, ""));
            }
        }
        //-----------------------------------------------------------------
        private void                            CutRows()
        {
            // Removes the selected points from PointsList and places them on the clipboard as
            // text, one point's ToString per line, each line ending in "\n".
            string cs = "";
            if (m_bIsDislivello)
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0) return;
                // The count is taken first because removals shrink SelectedItems; each pass reads
                // index 0, relying on a removed point dropping out of the selection.
                int nCount = m_dgPointsDisl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsDisl.SelectedItems[0] as AnGlobalPoint;
                    // Entries that are not points are skipped, but they still use up one pass of
                    // the loop.
                    if (pRow == null) continue;
                    m_cStation.PointsList.Remove(pRow);
                    // Lines follow the order of SelectedItems, not the order in the list.
                    cs += pRow.ToString() + "\n";
                }
            }
            else
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0) return;
                int nCount = m_dgPointsIncl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsIncl.SelectedItems[0] as AnGlobalPoint;
                    if (pRow != null)
                    {
                        m_cStation.PointsList.Remove(pRow);
                        cs += pRow.ToString() + "\n";
                    }
                }
            }
            DataObject pData = new DataObject();
            pData.SetData(cs);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(pData, true);
        }

        //-----------------------------------------------------------------
        private void                            CopyRows()
        {
            string cs = "";
            if (m_bIsDislivello)
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0) return;
                int nCount = m_dgPointsDisl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    // Same text format as CutRows, but the list is left unchanged.
                    AnGlobalPoint pRow = m_dgPointsDisl.SelectedItems[i] as AnGlobalPoint;
                    if (pRow != null) cs += pRow.ToString() + "\n";
                }
            }
            else
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0) return;
                int nCount = m_dgPointsIncl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsIncl.SelectedItems[i] as AnGlobalPoint;
                    if (pRow != null) cs += pRow.ToString() + "\n";
                }
            }
            DataObject pData = new DataObject();
            pData.SetData(cs);
            Clipboard.SetDataObject(pData, true);
        }
        //-----------------------------------------------------------------
        private void                            PasteRows()
        {
            // Parses clipboard text and inserts one point per valid line at the selected index,
            // keeping the pasted order.
            DataObject pData = Clipboard.GetDataObject() as DataObject;
            if (pData == null) return;
            int nIndex = -1;
            if (m_bIsDislivello) nIndex = m_dgPointsDisl.SelectedIndex;
            else nIndex = m_dgPointsIncl.SelectedIndex;
            // Nothing is pasted without a selected row, since it gives the insert position.
            if (nIndex < 0) return;
            if (pData.GetDataPresent(DataFormats.Text))
            {
                // converto in stringa
                string cs = pData.GetData(DataFormats.Text).ToString();
                // Empty lines, such as the one after the trailing "\n" written by CutRows and
                // CopyRows, are skipped below.
                string[] ss = cs.Split(new string[] { "\n" }, StringSplitOptions.None);
                foreach (string ls in ss)
                {
                    if (ls == "") continue;
                    string[] sx = ls.Split('|');
                    // Only lines with exactly six '|'-separated fields are used: two text fields,
                    // then four numbers read with AnUtility.ConvertToDouble. Any other line is
                    // dropped silently.
                    if (sx.Length != 6) continue;
                    AnGlobalPoint pRow = new AnGlobalPoint(sx[0], sx[1], AnUtility.ConvertToDouble(sx[2]), AnUtility.ConvertToDouble(sx[3]), AnUtility.ConvertToDouble(sx[4]), AnUtility.ConvertToDouble(sx[5]));
                    // Pasting lines A and B at index 2 puts A at 2 and B at 3 and moves the old
                    // row 2 to 4; an index at or past the end appends.
                    if (nIndex >= m_cStation.PointsList.Count)
                    {
                        m_cStation.PointsList.Add(new AnGlobalPoint(pRow));
                    }
                    else m_cStation.PointsList.Insert(nIndex++, new AnGlobalPoint(pRow));
                }
            }
        }
        #region BOTTONI

        /// <summary>
        /// Validates and commits; on any failed check it shows a message and returns with the
        /// dialog still open. The Show flag is written from the button text before the checks, so
        /// it changes even when validation then fails.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            string sName = m_txtNomeStazione.Text;
            string sComment = m_txtCommStazione.Text;
            double d3e1HStrum = AnUtility.ConvertToDouble(m_txthStrum.Text);

			// setting inizio
            if (BtnShowHide.Content.ToString() == "Hide") m_cStation.Show = true;
            else m_cStation.Show = false;
			// setting fine

            if (string.IsNullOrEmpty(sName))
            {
                Program.MessageBox(LanguageRes.Language.msgStationNameReq, false);
                return;
            }
            // A station with no points cannot be confirmed.
            if (m_cStation.PointsList.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgInsLeastOnePoint, false);
                return;
            }
            // controllo il limite dei nomi vuoti
            for (int i = 0; i < m_cStation.PointsList.Count; ++i)
            {
                // The message numbers rows from 1, so an empty name at index 0 is reported as row
                // 1.
                if (string.IsNullOrEmpty(m_cStation.PointsList[i].Nome))
                {
                    Program.MessageBox(LanguageRes.Language.msgNamePointRow + " " + (i + 1).ToString() + " "+  LanguageRes.Language.msgNotInsert);
                    return;
                }
            }
            // controllo che non ci siano punti con lo stesso nome
            for (int i = 0; i < m_cStation.PointsList.Count; ++i)
            {
                // Every ordered pair is compared, and names are upper-cased first, so "p1" and
                // "P1" count as the same; the first clash found is reported in upper case and
                // stops the check.
                for (int j = 0; j < m_cStation.PointsList.Count; ++j)
                {
                    if (i == j) continue;
                    if (m_cStation.PointsList[i].Nome.ToUpper() == m_cStation.PointsList[j].Nome.ToUpper())
                    {
                        Program.MessageBox(LanguageRes.Language.msgAttPoint + " " + m_cStation.PointsList[j].Nome.ToUpper() + " " + LanguageRes.Language.msgRedefined +".", false);
                        return;
                    }
                }
            }
            // Each point is recalculated with the method chosen by m_bIsDislivello before the
            // dialog closes.
            for (int i = 0; i < m_cStation.PointsList.Count; ++i)
            {
                // Assigning the item back to its slot makes the ObservableCollection raise a
                // replace notification, so bound grids refresh that row.
                AnGlobalPoint pPoint = m_cStation.PointsList[i];
                if (m_bIsDislivello) pPoint.CalcInfoIncl();
                else pPoint.CalcInfoDislivello();
                // aggiorno
                m_cStation.PointsList[i] = pPoint;
            }
            // Header fields are copied to the station only after every check has passed.
            m_cStation.Name = sName;
            m_cStation.Commento = sComment;
            m_cStation.HStrum = d3e1HStrum;
            DialogResult = true;
            Close();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only closes; point edits already made to PointsList are not undone.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Repeatedly asks the user to pick a point in the drawing and measures each one through
        /// MeasureCEL for this station, then reloads the whole point list from the engine. A failed
        /// first pick is retried once; any later failed pick ends the loop.
        /// </summary>
        private void m_btnAddPoints_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;
            AnPoint3d pPt;
            ObservableCollection<AnGlobalPoint> z;
            while (true)
            {
                int nRet = Program.PromptMng.SelectPoint(LanguageRes.Language.msgSelPoint+":", false, null, out pPt);
                i++;
                // Trace: pick 1 fails, i is 1, loop again; pick 2 fails, i is 2, break. Pick 1
                // succeeds and is measured; a failed pick 2 then breaks.
                if (nRet != 0 && i == 1) continue;
                if (nRet != 0) break;
                string csRet = "";
                // Uses the stored station name and HStrum, not the unsaved text box values.
                Program.EngineMng.MeasureCEL(m_cStation.Name, ref csRet, "", pPt.X, pPt.Y, pPt.Z, m_cStation.HStrum, true, null);
            }
            // The engine's collection replaces PointsList, so the grid must be rebound to it.
            Program.EngineMng.GetStationPoints(m_cStation.Name, out z);
            m_cStation.PointsList = z;
            if (m_bIsDislivello)
            {
                m_dgPointsDisl.ItemsSource = m_cStation.PointsList;
                m_dgPointsDisl.Items.Refresh();
            }
            else
            {
                m_dgPointsIncl.ItemsSource = m_cStation.PointsList;
                m_dgPointsIncl.Items.Refresh();
            }
        }

        /// <summary>
        /// Renames the selected points with consecutive numbers from a start chosen in
        /// AnRenamePointsDlg, in selection order: start 50 with three points selected gives 50, 51,
        /// 52.
        /// </summary>
        private void m_btnRinomina_Click(object sender, RoutedEventArgs e)
        {
            if (m_bIsDislivello)
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                string sNameStation = m_txtNomeStazione.Text;
                // The proposed start comes from the name typed in the text box, which may not be
                // saved to the station yet.
                AnRenamePointsDlg pDisp = new AnRenamePointsDlg(Program.EngineMng.GetNextPointName(sNameStation), false, false);
                if (!Program.ShowDialog(pDisp)) return;

                int nPoint = pDisp.PointName;
                int nCount = m_dgPointsDisl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsDisl.SelectedItems[i] as AnGlobalPoint;
                    pRow.Nome = nPoint.ToString();
                    nPoint++;
                }
                // Rebinding and Refresh redraw the rows so the new names show.
                m_dgPointsDisl.ItemsSource = m_cStation.PointsList;
                m_dgPointsDisl.Items.Refresh();
            }
            else
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                string sNameStation = m_txtNomeStazione.Text;
                AnRenamePointsDlg pDisp = new AnRenamePointsDlg(Program.EngineMng.GetNextPointName(sNameStation), false, false);
                if (!Program.ShowDialog(pDisp)) return;

                int nPoint = pDisp.PointName;
                int nCount = m_dgPointsIncl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsIncl.SelectedItems[i] as AnGlobalPoint;
                    if (pRow != null)
                    {
                        pRow.Nome = nPoint.ToString();
                        nPoint++;
                    }
                }
                m_dgPointsIncl.ItemsSource = m_cStation.PointsList;
                m_dgPointsIncl.Items.Refresh();
            }
        }

        #endregion

        //-----------------------------------------------------------------
        private void columnHeader_Click(object sender, RoutedEventArgs e)
        {
            // Any exception during sorting is swallowed, leaving the list as it was without any
            // message.
            try
            {
                DataGridColumnHeader column = sender as DataGridColumnHeader;
                if (column != null)
                {
                    // Header text is trimmed before matching, so only a header reading "Nome"
                    // sorts.
                    string sortColumn = column.Column.Header.ToString().Trim();
                    m_cStation.PointsList = GetOrderPoints(sortColumn, m_bAscending);
                    if (m_bIsDislivello)
                    {
                        m_dgPointsDisl.ItemsSource = m_cStation.PointsList;
                        m_dgPointsDisl.Items.Refresh();
                    }
                    else
                    {
                        m_dgPointsIncl.ItemsSource = m_cStation.PointsList;
                        m_dgPointsIncl.Items.Refresh();
                    }
                    // Flipped after every header click, including ones that do not sort, which
                    // also reverses the direction of the next "Nome" click.
                    m_bAscending = !m_bAscending;
                }
            }
            catch
            { }
        }
        //-----------------------------------------------------------------
        public ObservableCollection<AnGlobalPoint> GetOrderPoints(string sortColumn, bool ascending)
        {
            // Returns a new collection sorted by Nome with the default string comparison, so "10"
            // comes before "9"; descending is the reverse of ascending. For any other column the
            // same collection instance is returned unchanged.
            var orderedPointsList = new ObservableCollection<AnGlobalPoint>();

            if (sortColumn == "Nome")
                orderedPointsList = new ObservableCollection<AnGlobalPoint>(
                  from p in m_cStation.PointsList
                  orderby p.Nome
                  select (p));
            else
            {
                orderedPointsList = m_cStation.PointsList;
                return orderedPointsList;
            }
            // Reversing the ascending result gives descending order.
            orderedPointsList = ascending ? orderedPointsList : new ObservableCollection<AnGlobalPoint>(orderedPointsList.Reverse());
            return orderedPointsList;
        }
        //-----------------------------------------------------------------

        #region BOTTONI

        private void m_btnComments_Click(object sender, RoutedEventArgs e)
        {
            // Asks for one comment in AnCommentoDlg and assigns it to every selected point.
            if (m_bIsDislivello)
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                AnCommentoDlg pDisp = new AnCommentoDlg("", true);
                if (!Program.ShowDialog(pDisp)) return;
                string csComment = pDisp.Commento;
                int nCount = m_dgPointsDisl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsDisl.SelectedItems[i] as AnGlobalPoint;
                    pRow.Commento = csComment;
                }
                m_dgPointsDisl.ItemsSource = m_cStation.PointsList;
                m_dgPointsDisl.Items.Refresh();
            }
            else
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                AnCommentoDlg pDisp = new AnCommentoDlg("", true);
                if (!Program.ShowDialog(pDisp)) return;
                string csComment = pDisp.Commento;
                int nCount = m_dgPointsIncl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsIncl.SelectedItems[i] as AnGlobalPoint;
                    if (pRow != null) pRow.Commento = csComment;
                }
                m_dgPointsIncl.ItemsSource = m_cStation.PointsList;
                m_dgPointsIncl.Items.Refresh();
            }
        }

        private void m_btnAngOrizz_Click(object sender, RoutedEventArgs e)
        {
            // Horizontal shift, applied to Angolo.
            ChangheAnglesValue(false);
        }

        private void m_btnAngVert_Click(object sender, RoutedEventArgs e)
        {
            // Vertical shift, applied to AngZenitale.
            ChangheAnglesValue(true);
        }

        #endregion

        #region FUNZIONI DEI BOTTONI

        //-----------------------------------------------------------------
        private void ChangheAnglesValue(bool bIsVert)
        {
            // Adds the offset from AnVarAngleDlg to each selected point's angle, then subtracts
            // the limit once when the result reaches it.
            if (m_bIsDislivello)
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false);
                    return;
                }
                AnVarAngleDlg pDisp = new AnVarAngleDlg();
                if (!Program.ShowDialog(pDisp)) return;
                double d3e1Var = pDisp.VarAngle;
                int nCount = m_dgPointsDisl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsDisl.SelectedItems[i] as AnGlobalPoint;
                    if (pRow != null)
                    {
                        if (bIsVert)
                        {
                            pRow.AngZenitale += d3e1Var;
                            // Example: 190 + 20 = 210 becomes 10; only results at or above 200 are
                            // adjusted, once.
                            if (pRow.AngZenitale >= 200) pRow.AngZenitale -= 200;
                        }
                        else
                        {
                            pRow.Angolo += d3e1Var;
                            // Example: 390 + 15 = 405 becomes 5; only results at or above 400 are
                            // adjusted, once.
                            if (pRow.Angolo >= 400) pRow.Angolo -= 400;
                        }
                    }
                }
                m_dgPointsDisl.ItemsSource = m_cStation.PointsList;
                m_dgPointsDisl.Items.Refresh();
            }
            else
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false);
                    return;
                }
                AnVarAngleDlg pDisp = new AnVarAngleDlg();
                if (!Program.ShowDialog(pDisp)) return;
                double d3e1Var = pDisp.VarAngle;
                int nCount = m_dgPointsIncl.SelectedItems.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    AnGlobalPoint pRow = m_dgPointsIncl.SelectedItems[i] as AnGlobalPoint;
                    if (pRow != null)
                    {
                        if (bIsVert)
                        {
                            pRow.AngZenitale += d3e1Var;
                            if (pRow.AngZenitale >= 200) pRow.AngZenitale -= 200;
                        }
                        else
                        {
                            pRow.Angolo += d3e1Var;
                            if (pRow.Angolo >= 400) pRow.Angolo -= 400;
                        }
                    }
                }
                m_dgPointsIncl.ItemsSource = m_cStation.PointsList;
                m_dgPointsIncl.Items.Refresh();
            }
        }
        //------------------------------------------------------------------------
        private void m_rbDislivello_Checked(object sender, RoutedEventArgs e)
        {
            // Shows the level grid and saves the choice, so the next dialog opens in the same
            // mode.
            m_bIsDislivello = true;
            InitGriglia();
            Settings.Default.IsDislivello = true;
            Settings.Default.Save();
        }
        //-----------------------------------------------------------------
        private void m_rbInclinata_Checked(object sender, RoutedEventArgs e)
        {
            // Shows the inclined grid and saves the choice, so the next dialog opens in the same
            // mode.
            m_bIsDislivello = false;
            InitGriglia();
            Settings.Default.IsDislivello = false;
            Settings.Default.Save();
        }

        #endregion

		// start setting

        private void BtnShowHide_Click(object sender, RoutedEventArgs e)
        {
            // Only swaps the caption; the station's Show flag changes on OK, where "Hide" means
            // Show is true.
            if (BtnShowHide.Content.ToString() == "Hide") BtnShowHide.Content = "Show";
            else BtnShowHide.Content = "Hide";
        }

        /// <summary>
        /// Looks up the first selected point's coordinates in the engine by name and, if they are
        /// found, centres the drawing view there; if not, nothing happens.
        /// </summary>
        private void m_btnFind_Click(object sender, RoutedEventArgs e)
        {
            AnGlobalPoint pRow;
            if (m_bIsDislivello == false)
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                // SelectedItems[0] is the first point selected, not necessarily the top row.
                pRow = m_dgPointsIncl.SelectedItems[0] as AnGlobalPoint;
            }
            else
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                pRow = m_dgPointsDisl.SelectedItems[0] as AnGlobalPoint;
            }

            double d3e1X = 0;
            double d3e1Y = 0;
            double d3e1H = 0;
            int nStatus = 0;
            if (Program.EngineMng.GetCoord(pRow.Nome, out d3e1X, out d3e1Y, out d3e1H, out nStatus))
            { Program.PromptMng.ZoomCenter(d3e1X, d3e1Y, 5); }
        }

        /// <summary>
        /// Asks the user to pick a drawing point, retrying once if the first pick fails, and on
        /// success adds an entry to the survey under the selected point's name with the picked X, Y
        /// and Z.
        /// </summary>
        private void m_btnLink_Click(object sender, RoutedEventArgs e)
        {

            AnGlobalPoint pRow;
            if (m_bIsDislivello == false)
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                pRow = m_dgPointsIncl.SelectedItems[0] as AnGlobalPoint;
            }
            else
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                pRow = m_dgPointsDisl.SelectedItems[0] as AnGlobalPoint;
            }

            var ret = 0;
            int i = 0;
            AnPoint3d pPt;
            while (true)
            {
                ret = Program.PromptMng.SelectPoint(LanguageRes.Language.msgSelPoint + ":", false, null, out pPt);
                i++;
                // Trace: pick 1 fails, i is 1, loop again; pick 2 ends the loop whatever it
                // returns.
                if (ret == 0 || i != 1) break;
            }
            if (ret == 0)
            {
                AnStationPF pStation;
                ObservableCollection<AnGlobalPF> pColFid;
                Program.EngineMng.GetFiduciali(out pStation, out pColFid);
                Program.EngineMng.Survey.AddPF(pRow.Nome, pPt.X, pPt.Y, 52, "").SetData(pRow.Nome, "", pPt.X, pPt.Y, 52, "", pPt.Z, 4);
            }
        }

        /// <summary>
        /// Find-and-replace on comments: the first selected point's comment is the search text,
        /// AnCommentoFRDlg gives the replacement, and every row of the visible grid whose comment
        /// matches it exactly gets the new text.
        /// </summary>
        private void m_btnCFT_Click(object sender, RoutedEventArgs e)
        {
            string sComment;
            if (m_bIsDislivello == false)
            {
                if (m_dgPointsIncl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                sComment = (m_dgPointsIncl.SelectedItems[0] as AnGlobalPoint).Commento;
            }
            else
            {
                if (m_dgPointsDisl.SelectedItems.Count == 0)
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel, false); return;
                }
                sComment = (m_dgPointsDisl.SelectedItems[0] as AnGlobalPoint).Commento;
            }
            AnCommentoFRDlg pDis = new AnCommentoFRDlg(sComment, "");
            if (!Program.ShowDialog(pDis)) return;
            string sReplace = pDis.Replace;
            if (m_bIsDislivello == false)
            {
                for (int i = 0; i < m_dgPointsIncl.Items.Count; i++)
                {
                    AnGlobalPoint pRow = m_dgPointsIncl.Items[i] as AnGlobalPoint;
                    // Match is exact and case-sensitive; entries that are not points are skipped.
                    if (pRow != null && pRow.Commento == sComment) pRow.Commento = sReplace;
                }
                m_dgPointsIncl.Items.Refresh();
            }
            else
            {
                for (int i = 0; i < m_dgPointsDisl.Items.Count; i++)
                {
                    AnGlobalPoint pRow = m_dgPointsDisl.Items[i] as AnGlobalPoint;
                    if (pRow != null && pRow.Commento == sComment) pRow.Commento = sReplace;
                }
                m_dgPointsDisl.Items.Refresh();
            }
        }

		// Fine setting
    }
}
