/*
 * Code-behind for a WPF palette in which most clickable elements forward a mouse press to a static
 * operation: switching palettes through Program, or running drawing, export and data operations on
 * AnInDocfaMng. The control keeps no state of its own beyond its XAML elements. Its only local
 * logic toggles a collapsible polygon panel and its arrow image, shows a wait cursor during one
 * operation, and hands focus back to the active document when the pointer leaves.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Norrimex.Properties;
using System.Windows.Controls;

namespace Norrimex
{
    public partial class AnPaletteInDocfa : System.Windows.Controls.UserControl
    {

        public AnPaletteInDocfa()
        {
            // InitializeComponent creates the named elements from the XAML, such as
            // m_pnlDrawPoligoni and m_imgVisualizza, which the handlers below read and change, so
            // it must run before any of them can fire.
            InitializeComponent();
        }

        private void m_linkPaletteProposta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Switches to the libretto palette; with the two handlers below it lets the user move
            // from this palette to the others.
            Program.ViewLibretto();
        }

        private void m_linkProposta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewProposta();
        }

        private void m_linkInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewUtility();
        }

        private void m_imgVisualizza_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Toggles the polygon panel: Collapsed becomes Visible with the up arrow, and any
            // other state, Visible or Hidden, becomes Collapsed with the down arrow. The arrow
            // bitmap is reloaded on every click from a relative pack URI into the Images folder of
            // the Norrimex assembly.
            if (m_pnlDrawPoligoni.Visibility == Visibility.Collapsed)
            {
                m_imgVisualizza.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
                m_pnlDrawPoligoni.Visibility = Visibility.Visible;
            }
            else
            {
                m_imgVisualizza.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
                m_pnlDrawPoligoni.Visibility = Visibility.Collapsed;
            }


        }

        private void m_linkSelectFolder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string pathFolder;
            // SelectFolderDest takes an out argument, so a local is declared to receive the chosen
            // path.
            AnInDocfaMng.SelectFolderDest(out pathFolder);
        }

        private void m_linkInsertCartiglio_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.InsertCartiglio();
        }

        private void m_linkSupUtile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.SuperficieUtile();
        }

        private void m_linkNavigaImm_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.NavigaImmobili();
        }

        private void m_linkInfoVani_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.InfoVani();
        }
        
        private void m_linkExport_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.ExportPlan();
        }

        private void m_linkDatiMetrici_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The wait cursor shows over this control for the length of the DatiMetrici call,
            // because the handler runs the call on the UI thread and waits for it; the arrow is
            // set back once it returns.
            Cursor = System.Windows.Input.Cursors.Wait;
            AnInDocfaMng.DatiMetrici();
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void m_linkPoligonoA_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each polygon handler passes a matching pair of layer and colour index from
            // AnInDocfaMng to the same DrawPoligono routine. The A to G handlers differ only in
            // which pair they pick, so each new polygon class needs its own layer and colour
            // fields kept in step.
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniA, AnInDocfaMng.ColorIndexPoligoniA);
        }

        private void m_linkPoligonoA1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniA1, AnInDocfaMng.ColorIndexPoligoniA1);
        }

        private void m_linkPoligonoA2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniA2, AnInDocfaMng.ColorIndexPoligoniA2);
        }

        private void m_linkPoligonoB_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniB, AnInDocfaMng.ColorIndexPoligoniB);
        }

        private void m_linkPoligonoC_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniC, AnInDocfaMng.ColorIndexPoligoniC);
        }

        private void m_linkPoligonoD_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniD, AnInDocfaMng.ColorIndexPoligoniD);
        }

        private void m_linkPoligonoE_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniE, AnInDocfaMng.ColorIndexPoligoniE);
        }

        private void m_linkPoligonoF_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniF, AnInDocfaMng.ColorIndexPoligoniF);
        }

        private void m_linkPoligonoG_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnInDocfaMng.DrawPoligono(AnInDocfaMng.LayerDocfaPoligoniG, AnInDocfaMng.ColorIndexPoligoniG);
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // When the mouse leaves the palette, keyboard focus goes back to the active document
            // through PromptMng, so typed input reaches the document instead of this control.
            Program.PromptMng.SetFocusToActiveDocument();
        }
        private void M_linkImparaAdUsare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The same call is used by the manual links on the info palette.
            AnCommon.DoLearnMelbelix();

        }
    }
}
