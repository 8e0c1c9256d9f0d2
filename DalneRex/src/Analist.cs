namespace DalneRex
{
    /// <summary>
    /// The engine's entry points under the name the callers also use (DalneRex.Analist.CoordDicGet,
    /// EngineProcess, ...): the same members as Melbelix.
    /// </summary>
    public class Analist : Melbelix
    {
        private Analist() { }
    }
}
