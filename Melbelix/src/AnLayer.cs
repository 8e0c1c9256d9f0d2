/*
 * Plain data holder for one drawing layer: its name, AutoCAD ObjectId, colour index and hidden,
 * locked and frozen flags, each exposed as a get/set property over a private field with no
 * database access of its own.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Melbelix
{
    public class AnLayer
    {
        #region private member function
        private string m_csName;
        private ObjectId m_cObjectId;
        private short m_nColorIndex;
        private bool m_bIsHidden;
        private bool m_bIsLocked;
        private bool m_bIsFrozen;
        #endregion
        #region public member class
        public string Name
        {
            get { return this.m_csName; }
            set { this.m_csName = value; }
        }
        public ObjectId ObjectId
        {
            get { return this.m_cObjectId; }
            set { this.m_cObjectId = value; }
        }
        public short ColorIndex
        {
            get { return this.m_nColorIndex; }
            set { this.m_nColorIndex = value; }
        }
        public bool IsHidden
        {
            get { return this.m_bIsHidden; }
            set { this.m_bIsHidden = value; }
        }
        public bool IsLocked
        {
            get { return this.m_bIsLocked; }
            set { this.m_bIsLocked = value; }
        }
        public bool IsFrozen
        {
            get { return this.m_bIsFrozen; }
            set { this.m_bIsFrozen = value; }
        }
        #endregion
        public AnLayer(string csName, ObjectId cObjectId)
        {
            this.m_cObjectId = cObjectId;
            this.m_csName = csName;
        }
        /// <summary>
        /// With only the ObjectId given, Name stays null, ColorIndex 0 and all three flags false
        /// until the caller sets them; the other constructor differs only in also setting Name.
        /// </summary>
        public AnLayer(ObjectId cObjectId)
        {
            this.m_cObjectId = cObjectId;            
        }
    }
}
