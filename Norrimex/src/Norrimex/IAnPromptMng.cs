/*
 * Contract for driving a drawing editor: regenerating and zooming views, sending commands, adding
 * entities on named layers, selecting points, polylines and entities interactively, and reading
 * entity data back by id. Each Add method and InsertRasterImage returns a bool for success and
 * hands back the new entity's long id through an out parameter, while the three Select methods
 * return an int instead. DeleteEntity, SetEntityColor, MoveToBottom, GetTextFromId and AddHatch
 * all take such long ids.
 */
using System.Collections.Generic;
using DalneRex;

namespace Norrimex
{
    public interface IAnPromptMng
    {
        void Regen();

        void SendCommand(string csCommand);

        void ZoomCenter(double dX, double dY, int nZoom);

        void ZoomExtents();

        bool DeleteEntity(long nObjectId);

        bool AddCircle(double dX, double dY, double dZ, double dRadius, string csLayer, out long nId);

        bool AddText(string csText, double dPosX, double dPosY, double dPosZ, double dHeight, string csLayer, out long nId);

        bool AddPoint(double dPosX, double dPosY, double dPosZ, string csLayer, out long nId);

        /// <summary>
        /// This overload adds a colour index, a line type and an optional weight flag that defaults
        /// to false.
        /// </summary>
        bool AddLine(double dPointX, double dPointY, double dPointZ, double dPointX2, double dPointY2, double dPointZ2, string csLayer, int nColorIndex, string csLineType, out long nId, bool bIsWeight = false);

        bool AddLine(double dPointX, double dPointY, double dPointZ, double dPointX2, double dPointY2, double dPointZ2, string csLayer, out long nId);

        bool AddFace(double[] cPoint1, double[] cPoint2, double[] cPoint3, string csLayer, out long nId);

        /// <summary>
        /// Both polyline overloads report the enclosed area through dArea alongside the new id, and
        /// take an optional bold flag defaulting to false.
        /// </summary>
        bool AddPolyline(List<AnPoint3d> cPolyPoints, string csLayerName, bool bIsClosed, out double dArea, out long dObjectId, bool bIsBold = false);

        bool AddPolyline(List<AnPoint3d> cPolyPoints, string csLayer, bool p, bool bIsFill, short nColorIndex, out double dArea, out long nPolyId, bool bIsBold = false);

        bool AddHatch(long pPolyId, string csLayer, double dPatternScale, string csPatternName, short nColorIndex, bool bDrawOrder, out long nObjectId);

        void ClearImpliedSelection();

        int SelectPoint(string csPrompt, bool bUseBasePoint, AnPoint3d cBasePoint, out AnPoint3d cPoint);

        int SelectPolyline(out List<AnPoint3d> cPolyPoints);

        int SelectEntity(string csType, string csPrompt, out long cEntityId);

        void EditorWriteMessage(string csText);

        /// <summary>
        /// Reads the vertices and area of an existing polyline by id, the reverse of AddPolyline.
        /// </summary>
        bool GetPoints3DFromPolylineId(long cPolyId, out List<AnPoint3d> cAnPolyPoints, out double dArea);

        bool InsertRasterImage(string csFileName, AnPoint3d cPosition, string csLayer, double dScaleX, double dScaleY, out long hImageRef, bool bIsTopLeft = false);

        string GetTextFromId(long nId);

        void MoveToBottom(long nId, bool p);

        void SelectionSinglePoly(AnPoint3d cPointSel, string p, bool b);

        bool SetEntityColor(long nTextId, short nColorIndex);

        void SetFocusToActiveDocument();

        void ZoomWin(double dXMin, double dYMin, double dXMax, double dYMax);
      }
}
