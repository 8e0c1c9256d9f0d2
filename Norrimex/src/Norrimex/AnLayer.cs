namespace Norrimex
{
    /// <summary>
    /// A drawing layer as AnLayerMng lists it: its id (long), name, colour index (as text) and
    /// state.
    /// </summary>
    public class AnLayer
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string ColorIndex { get; set; }
        public bool IsVisible { get; set; }
        public bool IsLocked { get; set; }
        public bool IsFrozen { get; set; }

        public AnLayer(long nId, string csName)
        {
            Id = nId;
            Name = csName;
        }
    }
}
