// Stand-in for AutoCAD's Autodesk.AutoCAD.Windows (acmgd): the palette set that hosts the plug-in's
// WinForms or WPF controls. Nothing is shown; the set keeps its palettes and state.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles { NameEditable = 1, ShowPropertiesMenu = 2, ShowAutoHideButton = 4, ShowCloseButton = 8, Snappable = 32, ShowTabForSingle = 64, UsePaletteNameAsTitleForSingle = 128 }

    [Flags]
    public enum DockSides { None = 0, Left = 0x1000, Right = 0x2000, Top = 0x4000, Bottom = 0x8000 }

    public class Palette
    {
        internal Palette(string name, object content) { Name = name; Content = content; }
        public string Name { get; set; }
        /// <summary>The hosted control (a WinForms Control or a WPF element), kept untyped.</summary>
        public object Content { get; }
    }

    public class PaletteSet
    {
        readonly List<Palette> m_palettes = new List<Palette>();
        public PaletteSet(string name) : this(name, Guid.Empty) { }
        public PaletteSet(string name, Guid toolId) { Name = name; Id = toolId; }
        public string Name { get; set; }
        public Guid Id { get; }
        public bool Visible { get; set; }
        public bool KeepFocus { get; set; }
        public bool DockEnabledAll { get; set; }
        public DockSides Dock { get; set; }
        public DockSides DockEnabled { get; set; }
        public PaletteSetStyles Style { get; set; }
        public System.Drawing.Size Size { get; set; }
        public System.Drawing.Size MinimumSize { get; set; }
        public int Count => m_palettes.Count;
        public Palette this[int index] => m_palettes[index];
        public int ActivePaletteIndex { get; private set; }
        public Palette Add(string name, System.Windows.Forms.Control control) => AddPalette(name, control);
        public Palette AddVisual(string name, System.Windows.UIElement control) => AddPalette(name, control);
        /// <summary>
        /// bResizeContentToPaletteSize is ignored here; in AutoCAD it makes the hosted content
        /// follow the palette's size.
        /// </summary>
        public Palette AddVisual(string name, System.Windows.UIElement control, bool bResizeContentToPaletteSize) => AddPalette(name, control);
        Palette AddPalette(string name, object c) { var p = new Palette(name, c); m_palettes.Add(p); return p; }
        public void Activate(int index) { if (index < 0 || index >= m_palettes.Count) throw new ArgumentOutOfRangeException(nameof(index)); ActivePaletteIndex = index; }
        public void Remove(int index) { m_palettes.RemoveAt(index); }
        public event EventHandler Load;
    }
}
