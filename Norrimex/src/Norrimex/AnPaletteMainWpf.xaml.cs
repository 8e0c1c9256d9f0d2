/*
 * Code-behind for a WPF palette hosted in AutoCAD that fills its sub-panels from the engine's
 * libretto data, switches drawing layer groups on and off through AnDrawMng, and opens other
 * palettes through Program. After construction, InitializeControls loads m_pnlMisura and
 * m_pnlLibretto, forces the six view checkboxes on, and shows or hides the Pregeo panel by
 * culture. The checkbox handlers share the m_bIsInitialize flag, which holds back layer changes
 * until the Fid checkbox handler first runs. Header clicks expand or collapse a section and swap
 * its arrow image.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using AutodesktService = Autodesk.AutoCAD.DatabaseServices;
using DalneRex;
using System.Windows.Forms.Integration;
using winForms = System.Windows.Forms;
using System.Windows.Controls.Primitives;

namespace Norrimex
{
  public partial class AnPaletteMainWpf : UserControl
  {
    /// <summary>
    /// Set to true only inside m_ckFidView_Checked; until then every other view checkbox handler
    /// returns without touching layers.
    /// </summary>
    private bool m_bIsInitialize = false;
    //---------------------------------------------
    public AnPaletteMainWpf()
    {
      InitializeComponent();
    }
    //---------------------------------------------
    internal void InitializeControls()
    {
      // Without an engine the method returns before any panel is filled or any checkbox is
      // changed.
      if (Program.EngineMng == null)
        return;
      //----
      List<AnObject> lObj;
      // The libretto objects read here are the input for the station list built on the next call.
      Program.EngineMng.GetLibretto(out lObj);
      List<AnData> lData;
      Program.EngineMng.GetStationsList(lObj, out lData);
      m_pnlMisura.InitializeControls(lData);
      m_pnlLibretto.InitializeControls();
      //---

      if (!m_ckPuntiView.IsChecked.Value)
        m_ckPuntiView.IsChecked = true;

      // Each line sets IsChecked only if it is not already checked, so Checked events fire only
      // for boxes that change. If all start unchecked, the Punti and Stazioni handlers hit the
      // early return, the Fid handler sets the flag, and the Contorni, Quote and CollStation
      // handlers reach AnDrawMng. Reordering these lines changes which layers get updated here.
      // Reading .Value throws if a box's IsChecked is null.
      if (!m_ckStazioniView.IsChecked.Value)
        m_ckStazioniView.IsChecked = true;

      if (!m_ckFidView.IsChecked.Value)
        m_ckFidView.IsChecked = true;

      if (!m_ckContorniView.IsChecked.Value)
        m_ckContorniView.IsChecked = true;

      if (!m_ckQuoteView.IsChecked.Value)
        m_ckQuoteView.IsChecked = true;

      if (!m_ckCollStationView.IsChecked.Value)
        m_ckCollStationView.IsChecked = true;

      // Only the exact string "en-US" hides the Pregeo panel; any other culture setting shows it.
      if (Norrimex.Properties.Settings.Default.g_csCurrentCulture == "en-US")
        m_pnlPregeo.Visibility = Visibility.Collapsed;
      else
        m_pnlPregeo.Visibility = Visibility.Visible;
    }
    //---------------------------------------------
    internal void InitUndoMenu()
    {
      m_pnlLibretto.InitUndoMenu();
    }

    //---------------------------------------
    #region fast menu
    //---------------------------------------
    private void m_imgMisura_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (m_pnlMisuraMng.Visibility == System.Windows.Visibility.Visible)
      {
        // The arrow points down while the section is collapsed and up while it is expanded, so the
        // image always mirrors the new visibility.
        m_imgMisura.Source = new BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
        m_pnlMisuraMng.Visibility = Visibility.Collapsed;
      }
      else
      {
        m_imgMisura.Source = new BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
        m_pnlMisuraMng.Visibility = Visibility.Visible;
      }
    }
    //---------------------------------------
    private void m_imgLib_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (m_pnlLibretto.Visibility == System.Windows.Visibility.Visible)
      {
        m_imgLib.Source = new BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
        m_pnlLibretto.Visibility = Visibility.Collapsed;
      }
      else
      {
        m_imgLib.Source = new BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
        m_pnlLibretto.Visibility = Visibility.Visible;
      }
    }
    //----------------------------------------
    private void m_linkVisualizza_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (m_pnlVisualizza.Visibility == System.Windows.Visibility.Visible)
      {
        m_imgView.Source = new BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
        m_pnlVisualizza.Visibility = Visibility.Collapsed;
      }
      else
      {
        m_imgView.Source = new BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
        m_pnlVisualizza.Visibility = Visibility.Visible;
      }
    }
    //---------------------------------------------
    private void m_ckPuntiView_Checked(object sender, RoutedEventArgs e)
    {
      // Until the Fid handler has set the flag, this handler makes no layer change.
      if (!m_bIsInitialize)
        return;
      AnDrawMng.LayersLibrettoPuntiView(m_ckPuntiView.IsChecked.Value, true);
    }
    //---------------------------------------------
    private void m_ckFidView_Checked(object sender, RoutedEventArgs e)
    {
      // The first call while the flag is false only sets the flag and skips the layer change.
      // Every later call of this or the other view handlers goes through to AnDrawMng.
      if (!m_bIsInitialize)
      {
        m_bIsInitialize = true;
        return;
      }
      AnDrawMng.LayersLibrettoFiducialiView(m_ckFidView.IsChecked.Value, true);
    }
    //---------------------------------------------
    private void m_ckQuoteView_Checked(object sender, RoutedEventArgs e)
    {
      if (!m_bIsInitialize)
        return;
      AnDrawMng.LayersLibrettoQuoteView(m_ckQuoteView.IsChecked.Value, true);
    }
    //---------------------------------------------
    private void m_ckContorniView_Checked(object sender, RoutedEventArgs e)
    {
      if (!m_bIsInitialize)
        return;
      AnDrawMng.LayersLibrettoContorniView(m_ckContorniView.IsChecked.Value, true);
    }
    //---------------------------------------------
    private void m_ckStazioniView_Checked(object sender, RoutedEventArgs e)
    {
      if (!m_bIsInitialize)
        return;
      AnDrawMng.LayersLibrettoStazioniView(m_ckStazioniView.IsChecked.Value, true);
    }
    //---------------------------------------------
    private void m_ckCollStationView_Checked(object sender, RoutedEventArgs e)
    {
      if (!m_bIsInitialize)
        return;
      AnDrawMng.LayersLibrettoCollStationView(m_ckCollStationView.IsChecked.Value, true);
    }
    //---------------------------------------
    #endregion fast menu
    //---------------------------------------
    private void m_linkPaletteLibretto_MouseDown(object sender, MouseButtonEventArgs e)
    {
      Program.ViewLibretto();
    }
    //---------------------------------------
    private void m_linkPaletteProposta_MouseDown(object sender, MouseButtonEventArgs e)
    {
      Program.ViewProposta();
    }
    //---------------------------------------
    private void m_linkPaletteInfo_MouseDown(object sender, MouseButtonEventArgs e)
    {
      Program.ViewUtility();
    }
    //---------------------------------------
    private void m_linkPaletteInDocfa_MouseDown(object sender, MouseButtonEventArgs e)
    {
      Program.ViewInDocfa();
    }
    //---------------------------------------
    private void UserControl_MouseLeave(object sender, MouseEventArgs e)
    {
      // Each time the pointer leaves the palette, keyboard focus goes back to the active drawing
      // document.
      Program.PromptMng.SetFocusToActiveDocument();
    }
    //---------------------------------------
    private void M_linkImparaAdUsare_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AnCommon.DoLearnMelbelix();
    }
  }
}
