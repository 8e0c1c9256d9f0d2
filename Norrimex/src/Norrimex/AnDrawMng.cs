/*
 * Draws the field book on AutoCAD layers through Program.LayerMng, Program.PromptMng and
 * Program.Database, and later moves or hides what it drew. Each drawing method first calls Layer
 * so its target layer exists with the colour from the settings. It then adds the entities and tags
 * the point's entities with its name through Program.Database. MovePoint and MoveStation find
 * those entities again by reading the tag back layer by layer, so only tagged entities on the
 * searched layers move. The View methods map groups of layer names onto one SetVisible loop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Draws the field book's points, stations and fiducials on the Norrimex layers (colours from
    /// the settings) and switches the layer groups on and off. Each drawn point is a POINT, a
    /// circle and a text, all three carrying the point's name as XData.
    /// </summary>
    public static class AnDrawMng
    {
        #region Layers
        public const string LayerCerchiPunti = "AN_CERCHI_PUNTI";
        public const string LayerTestiPunti = "AN_TESTI_PUNTI";
        public const string LayerCerchiStazioni = "AN_CERCHI_STAZIONI";
        public const string LayerTestiStazioni = "AN_TESTI_STAZIONI";
        public const string LayerPianoQuotato = "AN_PIANO_QUOTATO";
        public const string LayerCommenti = "AN_COMMENTI";
        public const string LayerRILFiduciali = "AN_RIL_FIDUCIALI";
        public const string LayerCollFiduciali = "AN_COLL_FIDUCIALI";
        public const string LayerReteRilievo = "AN_RETE_RILIEVO";
        public const string LayerContorni = "AN_CONTORNI";
        public const string LayerAdattaEscl = "AN_ADATTA_ESCLUSI";
        public const string LayerEstrattoParticelle = "AN_EST_PARTICELLE";
        public const string LayerEstrattoTesti = "AN_EST_TESTI";
        // The layers of an imported map (AnCxfMng).
        public const string LayerEstrattoFabbricati = "FABBRICATO";
        public const string LayerEstrattoLinee = "LINEA";
        public const string LayerEstrattoLabel = "BORDO_TESTO";
        public const string LayerEstrattoPunti = "FIDUCIALE";

        /// <summary>
        /// The ten survey layers that LayersLibrettoClear empties and LayersRilievoView toggles;
        /// the excluded and imported-map layers are not among them.
        /// </summary>
        static readonly string[] s_cLibrettoLayers = { LayerCerchiPunti, LayerTestiPunti, LayerCerchiStazioni, LayerTestiStazioni,
            LayerPianoQuotato, LayerCommenti, LayerRILFiduciali, LayerCollFiduciali, LayerReteRilievo, LayerContorni };

        /// <summary>Creates the layer with its colour when missing and gives its name back.</summary>
        static string Layer(string csLayer, int nColorIndex)
        {
            // The id Create returns is not needed: callers use only the layer name, so every draw
            // can call this before adding entities.
            long nId;
            Program.LayerMng.Create(csLayer, (short)nColorIndex, out nId);
            return csLayer;
        }

        public static void LayerClear(string csLayer)
        {
            Program.LayerMng.Clear(csLayer);
        }

        public static void LayersLibrettoClear()
        {
            foreach (string csLayer in s_cLibrettoLayers)
                LayerClear(csLayer);
        }

        public static void LayersPropostaClear()
        {
            LayerClear(Properties.Settings.Default.LayerCATProposta);
        }

        /// <summary>
        /// All layers are switched first and the drawing is regenerated once at the end, and only
        /// when asked.
        /// </summary>
        static void View(bool bVisible, bool bRegen, params string[] cLayers)
        {
            foreach (string csLayer in cLayers)
                Program.LayerMng.SetVisible(csLayer, bVisible);
            if (bRegen)
                Program.PromptMng.Regen();
        }

        public static void LayersLibrettoPuntiView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerCerchiPunti, LayerTestiPunti); }
        public static void LayersLibrettoStazioniView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerCerchiStazioni, LayerTestiStazioni); }
        public static void LayersLibrettoQuoteView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerPianoQuotato); }
        public static void LayersLibrettoFiducialiView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerRILFiduciali, LayerCollFiduciali); }
        public static void LayersLibrettoCollStationView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerReteRilievo); }
        public static void LayersLibrettoContorniView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerContorni); }
        public static void LayersRilievoView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, s_cLibrettoLayers); }
        public static void LayersPropostaView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, Properties.Settings.Default.LayerCATProposta); }
        /// <summary>
        /// Literal names such as "BORDO" and "TESTO" have no constant here and are switched
        /// together with the matching extract layer.
        /// </summary>
        public static void LayersEstrattoParticelleView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerEstrattoParticelle, "BORDO"); }
        public static void LayersEstrattoTestiView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerEstrattoTesti, "TESTO"); }
        public static void LayersEstrattoFabbricatiView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerEstrattoFabbricati); }
        public static void LayersEstrattoLineeView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerEstrattoLinee, "STRADA", "DIVIDENTI"); }
        public static void LayersEstrattoLabelView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerEstrattoLabel); }
        public static void LayersEstrattoPuntiView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, LayerEstrattoPunti); }
        public static void LayersEstrattoRasterView(bool bVisible, bool bRegen = false) { View(bVisible, bRegen, Properties.Settings.Default.LayerCATAutoallestitoRaster, "RIFERIMENTO_RASTER"); }
        /// <summary>
        /// The union of every extract group above, including the raster layers.
        /// </summary>
        public static void LayersEstrattoView(bool bVisible, bool bRegen = false)
        {
            View(bVisible, bRegen, LayerEstrattoParticelle, LayerEstrattoTesti, LayerEstrattoFabbricati, LayerEstrattoLinee, LayerEstrattoLabel,
                LayerEstrattoPunti, "BORDO", "TESTO", "STRADA", "DIVIDENTI", Properties.Settings.Default.LayerCATAutoallestitoRaster, "RIFERIMENTO_RASTER");
        }
        #endregion

        #region Points
        /// <summary>
        /// A measured point: POINT, circle and name (its comment below the name, on the comment
        /// layer); the height goes on the elevation layer when it is not 0. nType 1 draws it as a
        /// station.
        /// </summary>
        public static void DrawPoint(string csName, string csComm, double dX, double dY, double dZ, int nType)
        {
            Properties.Settings cSet = Properties.Settings.Default;
            bool bStation = nType == 1;
            string csCircles = bStation ? Layer(LayerCerchiStazioni, cSet.LayerCerchiStazioniColorIndex) : Layer(LayerCerchiPunti, cSet.LayerCerchiPuntiColorIndex);
            string csTexts = bStation ? Layer(LayerTestiStazioni, cSet.LayerTestiStazioniColorIndex) : Layer(LayerTestiPunti, cSet.LayerTestiPuntiColorIndex);
            double dRadius = bStation ? cSet.RadiusCerchiStazioni : cSet.RadiusCerchiPunti;
            double dHeight = bStation ? cSet.HeightTestiStazioni : cSet.HeightTestiPunti;
            // The POINT goes on the comment layer only when that setting is on and the point has a
            // comment; otherwise it shares the circle layer.
            string csPoints = cSet.DrawPointsonCommentLayer && !string.IsNullOrEmpty(csComm) ? Layer(LayerCommenti, cSet.LayerCommentiColorIndex) : csCircles;
            long nPointId, nCircleId, nTextId;
            Program.PromptMng.AddPoint(dX, dY, dZ, csPoints, out nPointId);
            Program.PromptMng.AddCircle(dX, dY, dZ, dRadius, csCircles, out nCircleId);
            // The name sits up and to the right by one radius, e.g. point (100,200) with radius
            // 0.5 puts it at (100.5,200.5).
            Program.PromptMng.AddText(csName, dX + dRadius, dY + dRadius, dZ, dHeight, csTexts, out nTextId);
            // The name is attached to the POINT, the circle and the text, and MoveNamedEntities
            // later finds them by it.
            Program.Database.SetPointName(nPointId, nCircleId, nTextId, csName);
            if (!string.IsNullOrEmpty(csComm))
            {
                long nCommId;
                // The comment goes below the point, one radius plus one text height down, e.g.
                // with height 1 it sits at y = 200 - 0.5 - 1 = 198.5.
                Program.PromptMng.AddText(csComm, dX + dRadius, dY - dRadius - dHeight, dZ, dHeight, Layer(LayerCommenti, cSet.LayerCommentiColorIndex), out nCommId);
                Program.Database.SetPointComm(nPointId, nCircleId, nCommId, csComm);
            }
            // A height of exactly 0 gets no label, so a real zero elevation is not written.
            if (dZ != 0.0)
            {
                long nQuotaId;
                // The label has NumeroCifreDec decimals ("f3" gives 12.345) and sits 1.5 text
                // heights above the name. It carries no name tag and its layer is not among those
                // MovePoint searches, so it stays where drawn.
                Program.PromptMng.AddText(dZ.ToString("f" + cSet.NumeroCifreDec), dX + dRadius, dY + dRadius + dHeight * 1.5, dZ, cSet.HeightTestiQuote,
                    Layer(LayerPianoQuotato, cSet.LayerPianoQuotatoColorIndex), out nQuotaId);
            }
        }

        /// <summary>A station at its computed coordinates.</summary>
        public static void DrawStation(string csName, string csComm)
        {
            double dX, dY, dZ;
            int nType;
            // The type GetCoord returns is ignored and the point is always drawn as a station;
            // nothing is drawn when the name has no coordinates.
            if (Program.EngineMng.GetCoord(csName, out dX, out dY, out dZ, out nType))
                DrawPoint(csName, csComm, dX, dY, dZ, 1);
        }

        /// <summary>A fiducial point (PF): circle and name on the fiducial layer.</summary>
        public static void DrawFiduciale(string csName, double dEst, double dNord)
        {
            Properties.Settings cSet = Properties.Settings.Default;
            // POINT, circle and name of a PF all share this one layer at z 0, with their size from
            // the PF settings.
            string csLayer = Layer(LayerRILFiduciali, cSet.LayerRILFiducialiColorIndex);
            long nPointId, nCircleId, nTextId;
            Program.PromptMng.AddPoint(dEst, dNord, 0.0, csLayer, out nPointId);
            Program.PromptMng.AddCircle(dEst, dNord, 0.0, cSet.RadiusCerchiPF, csLayer, out nCircleId);
            Program.PromptMng.AddText(csName, dEst + cSet.RadiusCerchiPF, dNord + cSet.RadiusCerchiPF, 0.0, cSet.HeightTestiPF, csLayer, out nTextId);
            Program.Database.SetFiducialeName(nPointId, nCircleId, nTextId, csName);
        }

        /// <summary>A contour of the book as a polyline.</summary>
        public static void DrawContornoPoints(List<AnPoint3d> cPoints, bool bClosed)
        {
            double dArea;
            long nId;
            // Colour index 5 is fixed here rather than read from the settings; the area and id
            // that come back are discarded.
            Program.PromptMng.AddPolyline(cPoints, Layer(LayerContorni, 5), bClosed, out dArea, out nId);
        }

        /// <summary>
        /// Lines joining the given coordinates of each fiducial to its computed position in the
        /// book (where both exist).
        /// </summary>
        public static void TraceFiduciali(ObservableCollection<AnGlobalPF> cPointsList)
        {
            string csLayer = Layer(LayerCollFiduciali, Properties.Settings.Default.LayerCollFiducialiColorIndex);
            foreach (AnGlobalPF cPF in cPointsList)
            {
                double dX, dY, dZ;
                int nType;
                // A PF that has no computed position in the book gets no line.
                if (!Program.EngineMng.GetCoord(cPF.Nome, out dX, out dY, out dZ, out nType))
                    continue;
                long nId;
                // The line runs from the given Est/Nord to the computed X/Y, both at z 0.
                Program.PromptMng.AddLine(cPF.Est, cPF.Nord, 0.0, dX, dY, 0.0, csLayer, 256, Properties.Settings.Default.LineStyleCollegamenti, out nId);
            }
        }

        /// <summary>
        /// Moves the drawn entities of the point (those carrying its name) to the new position;
        /// bRegen regenerates, bOnlyCircle leaves the texts in place.
        /// </summary>
        public static void MovePoint(string csName, double dX, double dY, double dZ, bool bRegen, bool bOnlyCircle)
        {
            // The comment layer is searched because DrawPoint may have put the POINT there; the
            // elevation layer is not searched.
            MoveNamed(new[] { LayerCerchiPunti, LayerTestiPunti, LayerCommenti }, csName, dX, dY, dZ, bOnlyCircle);
            if (bRegen)
                Program.PromptMng.Regen();
        }

        public static void MoveStation(string csName, double dX, double dY, double dZ, bool bRegen)
        {
            // A station always moves with its texts.
            MoveNamed(new[] { LayerCerchiStazioni, LayerTestiStazioni }, csName, dX, dY, dZ, false);
            if (bRegen)
                Program.PromptMng.Regen();
        }

        /// <summary>
        /// Shifts every entity carrying the name by the distance from the point's POINT entity to
        /// the new position (the circle follows even when it was the one moved).
        /// </summary>
        static void MoveNamed(string[] cLayers, string csName, double dX, double dY, double dZ, bool bOnlyCircle)
        {
            // Moving the circle raises its modified event, which calls back here: ignored.
            if (s_bMoving)
                return;
            // The flag is cleared in finally, so an exception while moving cannot block every
            // later move.
            s_bMoving = true;
            try
            {
                MoveNamedEntities(cLayers, csName, dX, dY, dZ, bOnlyCircle);
            }
            finally
            {
                s_bMoving = false;
            }
        }

        static bool s_bMoving;

        static void MoveNamedEntities(string[] cLayers, string csName, double dX, double dY, double dZ, bool bOnlyCircle)
        {
            // The first pass collects every entity on the layers tagged with csName; the second
            // pass shifts all of them by the same offset, so the circle, name and comment keep
            // their layout.
            List<long> cNamed = new List<long>();
            AnPoint3d cRef = null;
            foreach (string csLayer in cLayers)
            {
                List<long> cIds;
                // An empty filter is passed, and a layer that cannot be listed is skipped.
                if (!Program.LayerMng.GetEntitiesArrayFromLayer(csLayer, "", out cIds))
                    continue;
                foreach (long nId in cIds)
                {
                    string csPointName;
                    if (!Program.Database.GetPointName(nId, out csPointName) || csPointName != csName)
                        continue;
                    cNamed.Add(nId);
                    AnPoint3d cPos;
                    // The reference is the first tagged entity whose position GetPointPosition can
                    // give. For example, reference (100,200,0) and target (101,199,0) give a shift
                    // of (1,-1,0), so the name moves from (100.5,200.5) to (101.5,199.5).
                    if (cRef == null && Program.PromptMng.GetPointPosition(nId, out cPos))
                        cRef = cPos;
                }
            }
            // If no reference position is found, nothing moves, even when tagged entities exist.
            if (cRef == null)
                return;
            foreach (long nId in cNamed)
            {
                // With bOnlyCircle, entities that have text are skipped, so only the POINT and the
                // circle move.
                if (bOnlyCircle && Program.PromptMng.GetTextFromId(nId) != "")
                    continue;
                Program.PromptMng.MoveEntity(nId, dX - cRef.X, dY - cRef.Y, dZ - cRef.Z);
            }
        }
        #endregion
    }
}
