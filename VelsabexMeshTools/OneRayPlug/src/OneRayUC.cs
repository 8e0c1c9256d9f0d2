using System.Windows.Controls;

namespace OneRayPlug
{
    /// <summary>
    /// A pane of a plug-in. Its Name is the command that shows it (OneRayContext.ShowPane).
    /// </summary>
    public class OneRayUC : UserControl
    {
        private OneRayContext m_cContext = null;
        public OneRayContext Context
        {
            get { return m_cContext; }
            set { m_cContext = value; }
        }

        /// <summary>
        /// Called when the views are updated; a pane overrides it to refresh itself.
        /// </summary>
        public virtual void OnUpdate(object sender, int nInt, int nParam)
        {
        }
    }
}
