namespace OneRayPlug
{
    /// <summary>
    /// One entry of the shell's operation list: the command (the Name of the pane it shows), its
    /// label, its icons and the side where the pane goes.
    /// </summary>
    public class OneRayCommander
    {
        private string m_csCmd;
        private string m_csLabel;
        private string m_csIcon;
        private string m_csIconGray;
        private bool m_bIsCurrent;
        private OneRayContext.PluginSide m_nSide;

        public string CMD { get { return m_csCmd; } }
        public string Label { get { return m_csLabel; } }
        public string Icon { get { return m_csIcon; } }
        public string IconGray { get { return m_csIconGray; } }
        public OneRayContext.PluginSide Side { get { return m_nSide; } }

        public bool IsCurrent
        {
            get { return m_bIsCurrent; }
            set { m_bIsCurrent = value; }
        }

        public static OneRayCommander CreateOperation(string csCmd, string csLabel, string csIcon, string csIconGray,
            bool bIsCurrent = false, OneRayContext.PluginSide nSide = OneRayContext.PluginSide.SIDE_LEFT)
        {
            OneRayCommander cMode = new OneRayCommander();
            cMode.m_csCmd = csCmd;
            cMode.m_csLabel = csLabel;
            cMode.m_csIcon = csIcon;
            cMode.m_csIconGray = csIconGray;
            cMode.m_bIsCurrent = bIsCurrent;
            cMode.m_nSide = nSide;
            return cMode;
        }

        public override string ToString()
        {
            return m_csLabel;
        }
    }
}
