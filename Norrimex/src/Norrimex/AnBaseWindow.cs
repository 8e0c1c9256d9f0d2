/*
 * Base window that returns focus to the active document whenever any derived window closes.
 */
using System.Windows;
using System;

namespace Norrimex
{
  public class AnBaseWindow : Window
  {
    public
    AnBaseWindow()
    {
      this.Closed += Window_Closed;
    }

    private void
    Window_Closed( object sender, EventArgs e )
    {
      Program.PromptMng.SetFocusToActiveDocument();
    }
  }
}
