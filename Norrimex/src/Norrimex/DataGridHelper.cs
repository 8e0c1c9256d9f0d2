using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Norrimex
{
    /// <summary>
    /// Reaches the rows and cells the WPF DataGrid generates, so that the station grids can move
    /// the focus from cell to cell while the user types.
    /// </summary>
    public static class DataGridHelper
    {
        public static DataGridRow GetSelectedRow(DataGrid cGrid)
        {
            return cGrid.ItemContainerGenerator.ContainerFromItem(cGrid.SelectedItem) as DataGridRow;
        }

        public static DataGridRow GetRow(DataGrid cGrid, int nIndex)
        {
            DataGridRow cRow = cGrid.ItemContainerGenerator.ContainerFromIndex(nIndex) as DataGridRow;
            if (cRow == null)
            {
                // The row is virtualized: bring it into view so that it gets generated.
                cGrid.UpdateLayout();
                cGrid.ScrollIntoView(cGrid.Items[nIndex]);
                cRow = cGrid.ItemContainerGenerator.ContainerFromIndex(nIndex) as DataGridRow;
            }
            return cRow;
        }

        public static DataGridCell GetCell(DataGrid cGrid, int nRow, int nColumn)
        {
            DataGridRow cRow = GetRow(cGrid, nRow);
            if (cRow == null)
                return null;
            DataGridCellsPresenter cPresenter = AnControlSupport.GetVisualChild<DataGridCellsPresenter>(cRow);
            if (cPresenter == null)
                return null;
            DataGridCell cCell = cPresenter.ItemContainerGenerator.ContainerFromIndex(nColumn) as DataGridCell;
            if (cCell == null)
            {
                cGrid.ScrollIntoView(cRow, cGrid.Columns[nColumn]);
                cCell = cPresenter.ItemContainerGenerator.ContainerFromIndex(nColumn) as DataGridCell;
            }
            return cCell;
        }
    }
}
