/*
 * Contract for layer operations by name: clearing, creating, modifying and setting visibility,
 * each reporting success as a bool, with creation and modification also returning an object id.
 */
namespace Norrimex
{
    public interface IAnLayerMng
    {
        bool Clear(string csLayer);

        bool Create(string csLayer, short nIndexColor, out long nObjectId);

        bool Create(string csLayer, bool bIsFrozen, bool bIsLocked, bool bIsOff, short nIndexColor, out long nObjectId);

        bool Modify(string csLayer, bool? bIsFrozen, bool? bIsLocked, bool? bIsOff, short nIndexColor, out long nObjectId);

        bool SetVisible(string csLayer, bool bIsVisible);
    }
}
