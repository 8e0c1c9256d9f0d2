using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using SupportLibrary;
using Norrimex.Dialogs.Licenza;

using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

[assembly: CommandClass(typeof(Norrimex.Commands))]

namespace Norrimex
{
    /// <summary>
    /// The commands AutoCAD calls: NORRIMEX starts the plug-in (the launcher's script runs
    /// _NORRIMEX); the Cmd* methods show the palettes in one AutoCAD palette set, each palette
    /// created once (Program.View* call them from the palettes' links).
    /// </summary>
    public class Commands
    {
        private static PaletteSet m_cPaletteSet = null;
        private static List<UIElement> m_cPalettes = new List<UIElement>();
        private static AnPaletteRealTime m_cRealTimePalette = null;
        /// <summary>
        /// Set by NORRIMEX from the licence check; while false no palette opens.
        /// </summary>
        private static bool m_bLicensed = false;

        //-------------------------------------------------------
        [CommandMethod("NORRIMEX")]
        public static void CmdNorrimex()
        {
            // The engine's host and every dialog are owned by the AutoCAD main window, so the
            // handle is taken first. Initialize runs once: again it would replace the engine and
            // the survey book.
            Program.MainWindowHandle = AcadApp.MainWindow.Handle;
            if (Program.EngineMng == null)
            {
                Program.Initialize();
                Program.EngineMng.Create();
            }

            m_bLicensed = CheckLicense();
            if (!m_bLicensed)
                return;

            if (Properties.Settings.Default.ViewIntro)
                Program.ShowDialog(new AnHelpPreviewDlg());

            CmdLibretto();
        }

        //-------------------------------------------------------
        public static void CmdLibretto()
        {
            if (!ShowPalette(ref Program.m_cMainPalette, "Libretto", true))
                return;
            Program.m_cMainPalette.InitializeControls();
            // The total-station palette sits beside the field book it fills.
            ShowPalette(ref m_cRealTimePalette, "Real Time", false);
        }

        //-------------------------------------------------------
        public static void CmdProposta()
        {
            if (ShowPalette(ref Program.m_cPropostaPalette, "Proposta", true))
                Program.m_cPropostaPalette.InitializeControls();
        }

        //-------------------------------------------------------
        public static void CmdInfo()
        {
            if (ShowPalette(ref Program.m_cHelpPalette, "Info", true))
                Program.m_cHelpPalette.InitializeControls();
        }

        //-------------------------------------------------------
        public static void CmdInDocfa()
        {
            ShowPalette(ref Program.m_cInDocfaPalette, "Docfa", true);
        }

        //-------------------------------------------------------
        public static void CmdTools()
        {
            if (ShowPalette(ref Program.m_cToolsPalette, "Utility", true))
                Program.m_cToolsPalette.InitializeControls();
        }

        //-------------------------------------------------------
        /// <summary>
        /// Creates the palette set and the palette the first time, adds the palette to the set,
        /// shows the set and, with bActivate, brings the palette to the front. False (nothing
        /// shown) while the licence check has not passed.
        /// </summary>
        private static bool ShowPalette<T>(ref T cPalette, string csName, bool bActivate) where T : UIElement, new()
        {
            if (!m_bLicensed)
                return false;

            if (m_cPaletteSet == null)
            {
                m_cPaletteSet = new PaletteSet("Norrimex", new Guid("6C1F2A3B-4D5E-4F60-8172-93A4B5C6D7E8"));
                m_cPaletteSet.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton;
                m_cPaletteSet.DockEnabled = DockSides.Left | DockSides.Right;
                m_cPaletteSet.MinimumSize = new System.Drawing.Size(300, 400);
            }
            if (cPalette == null)
            {
                cPalette = new T();
                m_cPaletteSet.AddVisual(csName, cPalette);
                m_cPalettes.Add(cPalette);
            }
            m_cPaletteSet.Visible = true;
            if (bActivate)
                m_cPaletteSet.Activate(m_cPalettes.IndexOf(cPalette));
            return true;
        }

        //-------------------------------------------------------
        /// <summary>
        /// True with an active licence (standard or cloud edition). Without one the licence
        /// dialog is shown with no days left (Continue hidden): it offers login and activation,
        /// purchase and help. Whatever the dialog returns, only a licence found afterwards counts.
        /// </summary>
        private static bool CheckLicense()
        {
            if (IsActive())
                return true;
            Program.ShowDialog(new AnLicenseDlg(0, true));
            return IsActive();
        }

        private static bool IsActive()
        {
            return License2020Mngr.CheckActivation() || License2020Mngr.CheckActivationCloud();
        }
    }
}
