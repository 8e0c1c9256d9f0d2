/*
 * Provides the static commands that link the drawing engine to a PREGEO installation: finding the
 * install folder and its extract images, loading an extract, editing the proposal's parcels,
 * snapping dividing lines onto extract edges, building census model rows and checking the survey
 * book. Most commands are interactive loops. Each asks for a pick through AnMenuController or
 * Program.PromptMng, changes objects obtained from Program.EngineMng or Program.Database, and then
 * redraws the proposal. The class has no fields, so all shared state lives in the engine and
 * database objects it calls. VerificaNormativaPregeo runs its checks in a fixed order and gathers
 * every finding into one list of title and detail pairs.
 */
namespace Norrimex
{
  using System;
  using System.IO;
  using System.Xml;
  using System.Linq;
  using System.Collections.Generic;
  using System.Reflection;
  using System.Windows;
  using GeoCalc;
  using DalneRex;
  using System.Collections.ObjectModel;

  public class AnPregeoMng
  {
    #region public functions
    /// <summary>
    /// Reads the saved application setting on each access, so a value changed in the settings
    /// dialog is seen on the next read.
    /// </summary>
    public static string PathPregeo
    {
      get
      {
        return Norrimex.Properties.Settings.Default.PathPregeo;
      }
    }

    /// <summary>
    /// Returns whether an EXE subfolder exists under the configured PREGEO path. When it is
    /// missing, the method warns and opens the property dialog before deciding.
    /// </summary>
    public static bool ExistPregeo()
    {
      if (!Directory.Exists(Norrimex.Properties.Settings.Default.PathPregeo + @"\EXE"))
      {
        Program.MessageBox("Attenzione non è definito il percorso di PREGEO.");
        Program.ShowDialog(new AnPropertyDlg());
      }

      // The folder is tested again instead of reusing the first result, so the answer reflects the
      // setting as it stands once the dialog closes; if it is still missing, false is returned
      // without a second warning.
      if (!Directory.Exists(Norrimex.Properties.Settings.Default.PathPregeo + @"\EXE"))
        return false;
      else
        return true;

    }

    public static string PathPregeoExe
    {
      get
      {
        // Plain concatenation, so the setting is expected without a trailing backslash: a root R
        // gives R\EXE\pregeo.exe.
        return Norrimex.Properties.Settings.Default.PathPregeo + @"\EXE\pregeo.exe";
      }
    }

    /// <summary>
    /// Builds one AnData per image from the file name and the full path; LoadEstratto later reads
    /// that full path back from Value. An absent ESTRATTI folder yields an empty list rather than
    /// an exception.
    /// </summary>
    public static List<AnData> GetEstrattiFromPregeo()
    {
      List<AnData> estrattiList = new List<AnData>();
      string cPathEstrattiPregeo = PathPregeo + @"\ESTRATTI";
      if (!Directory.Exists(cPathEstrattiPregeo))
        return estrattiList;
      string[] files = Directory.GetFiles(cPathEstrattiPregeo);
      foreach (string fileName in files)
      {
        // The extension is upper-cased before comparing, so ".png" and ".Tif" also match; every
        // other file, including the .emp files LoadEstratto looks for, is skipped.
        if (Path.GetExtension(fileName).ToUpper() != ".PNG" &&
          Path.GetExtension(fileName).ToUpper() != ".TIF")
          continue;
        AnData cData = new AnData(Path.GetFileName(fileName), fileName);
        estrattiList.Add(cData);
      }

      return estrattiList;
    }

    /// <summary>
    /// Loads an extract only when an .emp file with the same base name sits beside the image. For
    /// example, ESTRATTI\F12.tif needs ESTRATTI\F12.emp. Without it, the method returns false and
    /// neither the engine nor the database is touched.
    /// </summary>
    public static bool LoadEstratto(AnData cEstratto)
    {
      string cEstrattoName = cEstratto.Value.ToString();

      string nomeEstratto = Path.GetFileNameWithoutExtension(cEstrattoName);
      // The extension is replaced rather than appended, so "F12.png" maps to "F12.emp", not
      // "F12.png.emp".
      string pathEmpFile = Path.GetDirectoryName(cEstrattoName) + "\\" + nomeEstratto + ".emp";
      if (!File.Exists(pathEmpFile))
        return false;

      Program.EngineMng.LoadEstratto(pathEmpFile, cEstrattoName);

      // Only the base name without extension is stored as the extract name.
      Program.Database.SetAEstrattoName(nomeEstratto);

      return true;
    }

    /// <summary>
    /// Repeats pairs of picks until either pick is cancelled. An identical pair warns and asks
    /// again, a successful merge redraws and loops, and a failed merge ends the whole command.
    /// </summary>
    internal static void Accorpa()
    {
      Program.PromptMng.SetFocusToActiveDocument();

      while (true)
      {
        AnPolygon area1;
        if (!AnMenuController.SelectPropostaArea("Selezionare un punto interno alla prima Particella da Accorpare", true, out area1))
          break;

        AnPolygon area2;
        if (!AnMenuController.SelectPropostaArea("Selezionare un punto interno alla seconda Particella da Accorpare", true, out area2))
          break;

        // Two picks count as the same parcel only when particella, type and area all match. The
        // implied selection is then cleared so the next pair starts fresh.
        if (area1.Particella == area2.Particella && area1.Type == area2.Type && area1.Area == area2.Area)
        {
          Program.MessageBox("Attenzione le particelle selezionate sono uguali.");
          Program.PromptMng.ClearImpliedSelection();
          continue;
        }

        // Unlike the identical-pair case, this returns from the command instead of continuing the
        // loop.
        if (!Program.EngineMng.AccorpaAreeProposta(area1, area2))
        {
          Program.MessageBox("Attenzione le particelle selezionate non sono adiacenti.");
          return;
        }

        Program.EngineMng.DrawProposta(false);
      }
    }


    /// <summary>
    /// Tries each polyline in turn for one that starts or ends at cP by name. The first match
    /// appends its points to cPointsUnion, reports its far end in cPointSucc and is removed from
    /// cPoliesPoints so a later call cannot chain it twice. Returns false when none touches cP.
    /// </summary>
    static bool GetPolylineSucc(AnGlobalPoint cP, ref List<List<AnGlobalPoint>> cPoliesPoints, ref List<AnGlobalPoint> cPointsUnion,
      out AnGlobalPoint cPointSucc)
    {
      cPointSucc = new AnGlobalPoint();
      for (int ii = 0; ii < cPoliesPoints.Count; ii++)
      {
        if (!GetPolylineSucc(cP, cPoliesPoints[ii], ref cPointsUnion, out cPointSucc))
          continue;

        // Removing inside the index loop is harmless here because the method returns straight
        // after.
        cPoliesPoints.Remove(cPoliesPoints[ii]);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Matches by Nome, not by position. A match at the start appends the remaining points in
    /// order; a match at the end appends them in reverse. For example, with base A,B,C: cP=A
    /// appends B,C and returns C, while cP=C appends B,A and returns A. The matched point itself is
    /// never appended.
    /// </summary>
    static bool GetPolylineSucc(AnGlobalPoint cP, List<AnGlobalPoint> cPointsBase, ref List<AnGlobalPoint> cPointsUnion,
      out AnGlobalPoint cPointSucc)
    {
      cPointSucc = new AnGlobalPoint();
      if (cPointsBase.Count == 0)
        return false;

      // The start is tested before the end, so a polyline whose first and last names both equal cP
      // is walked forward.
      if (cPointsBase[0].Nome == cP.Nome)
      {
        cPointSucc = cPointsBase[cPointsBase.Count - 1];
        for (int ii = 1; ii < cPointsBase.Count; ii++)
        {
          cPointsUnion.Add(cPointsBase[ii]);
        }
        return true;
      }
      if (cPointsBase[cPointsBase.Count - 1].Nome == cP.Nome)
      {
        cPointSucc = cPointsBase[0];
        for (int ii = cPointsBase.Count - 2; ii >= 0; ii--)
        {
          cPointsUnion.Add(cPointsBase[ii]);
        }
        return true;
      }

      return false;
    }

    /// <summary>
    /// Walks area1's outline and splits it at the vertices it shares with area2, comparing by name.
    /// For example, with outline P0..P5 where only P2 and P3 are shared: A gets P0,P1,P2 and B gets
    /// P3,P4,P5. So A runs up to the first vertex of the shared run, and B runs from its last
    /// vertex onward.
    /// </summary>
    static void SplitPolyline(List<AnGlobalPoint> cArea1PolyPoints, List<AnGlobalPoint> cArea2PolyPoints,
      out List<AnGlobalPoint> cPointsUnionA, out List<AnGlobalPoint> cPointsUnionB)
    {
      cPointsUnionA = new List<AnGlobalPoint>();
      cPointsUnionB = new List<AnGlobalPoint>();

      bool bIsIn;
      bool bApertura = false;
      int nApertura = 0;
      for (int iP = 0; iP < cArea1PolyPoints.Count; iP++)
      {
        AnGlobalPoint cPoint1 = cArea1PolyPoints[iP];
        bIsIn = IsVertexInArea(cPoint1, cArea2PolyPoints);

        // bUnion marks a shared vertex that has at least one unshared neighbour, including the
        // wrap from last to first. Shared vertices inside a run are dropped from both lists.
        bool bUnion = false;
        if (bIsIn)
        {
          if (iP < cArea1PolyPoints.Count - 1 && !IsVertexInArea(cArea1PolyPoints[iP + 1], cArea2PolyPoints))
            bUnion = true;
          else if (iP > 0 && !IsVertexInArea(cArea1PolyPoints[iP - 1], cArea2PolyPoints))
            bUnion = true;
          else if (iP == cArea1PolyPoints.Count - 1 && !IsVertexInArea(cArea1PolyPoints[0], cArea2PolyPoints))
            bUnion = true;
          else if (iP == 0 && cArea1PolyPoints.Count > 1 && !IsVertexInArea(cArea1PolyPoints[1], cArea2PolyPoints))
            bUnion = true;
        }
        else
          bUnion = true;

        // nApertura is only ever incremented, so only the first shared run splits the outline.
        // Boundary vertices of any later shared run go to B, like unshared ones.
        if (bIsIn && bUnion && nApertura == 0)
        {
          nApertura++;
          bApertura = true;
          // When the run opens before anything reached A (the outline starts inside a shared run),
          // the opening vertex starts both lists.
          if (cPointsUnionA.Count == 0)
          {
            cPointsUnionA.Add(cPoint1);
            cPointsUnionB.Add(cPoint1);
          }
          else
            cPointsUnionA.Add(cPoint1);
        }
        else if (bIsIn && bApertura)
        {
          // Inside the open run, only the run's last vertex is added to B: the one whose successor
          // is unshared, or the list's final vertex.
          if (iP == cArea1PolyPoints.Count - 1 || !IsVertexInArea(cArea1PolyPoints[iP + 1], cArea2PolyPoints))
            cPointsUnionB.Add(cPoint1);
        }
        else if (!bIsIn)
          bApertura = false;

        // Points reach A while no run has opened yet, and reach B once the run has closed.
        if (!bApertura && nApertura == 0 && bUnion)
        {
          cPointsUnionA.Add(cPoint1);
        }
        else if (!bApertura && nApertura > 0 && bUnion)
        {
          cPointsUnionB.Add(cPoint1);
        }
      }
    }

    /// <summary>
    /// Membership is by name only; coordinates are ignored, and an empty list always gives false.
    /// </summary>
    static bool IsVertexInArea(AnGlobalPoint cP1, List<AnGlobalPoint> cArea2PolyPoints)
    {
      for (int iP2 = 0; iP2 < cArea2PolyPoints.Count; iP2++)
      {
        var cPoint2 = cArea2PolyPoints[iP2];
        if (cP1.Nome == cPoint2.Nome)
          return true;
      }
      return false;
    }

    /// <summary>
    /// For every dividing polyline, tries to move its first and last point onto the nearest edge of
    /// an extract area, following the direction of the polyline's adjacent segment. Points that can
    /// be moved get their new position and go to the adaptable list. The others go to
    /// cPointsEsclList, once per name. Both lists are then stored in the database.
    /// </summary>
    internal static void AdattaAuto(double dDistMax, out ObservableCollection<AnGlobalPoint> cPointsEsclList)
    {
      cPointsEsclList = new ObservableCollection<AnGlobalPoint>();
      List<AnGlobalArea> cAreeList;
      Program.EngineMng.GetEstrattoStralcioAree(out cAreeList);

      List<List<AnGlobalPoint>> cDividentiPolies;
      Program.EngineMng.GetContDividenti(out cDividentiPolies, false);

      List<AnGlobalPoint> cPointsAdattabili = new List<AnGlobalPoint>();

      double dClosesPointX;
      double dClosesPointY;
      foreach (var cPoliePointsList in cDividentiPolies)
      {
        // With fewer than two points there is no segment to give a direction, so the polyline is
        // skipped.
        if( cPoliePointsList.Count < 2) continue;

        AnGlobalPoint cPntStart = cPoliePointsList[0];
        // The second point fixes the direction at the start, and the second-to-last point does so
        // at the end. On a two-point polyline, each end uses the other end.
        AnPoint3d cDivPntStartSucc = cPoliePointsList[1].Position;
        {
          if (!FindAddattaPoints(dDistMax, cAreeList, cPntStart.Position.X, cPntStart.Position.Y,
            cDivPntStartSucc.X, cDivPntStartSucc.Y, out dClosesPointX, out dClosesPointY))
          {
            bool bTrovato = false;
            // The name check keeps a point that ends several dividing lines from being excluded
            // more than once.
            foreach (var cP in cPointsEsclList)
            {
              if (cP.Nome == cPntStart.Nome)
              {
                bTrovato = true;
                break;
              }
            }
            if (!bTrovato) cPointsEsclList.Add(cPntStart);
          }
          else
          {
            // The new position keeps only plan coordinates; z is set to 0.
            cPntStart.Position = new AnPoint3d(dClosesPointX, dClosesPointY, 0);
            cPointsAdattabili.Add(cPntStart);
          }

          AnPoint3d cDivPntEndPrev = cPoliePointsList[cPoliePointsList.Count - 2].Position;
          AnGlobalPoint cPntEnd = cPoliePointsList[cPoliePointsList.Count - 1];
          if (!FindAddattaPoints(dDistMax, cAreeList, cPntEnd.Position.X, cPntEnd.Position.Y,
            cDivPntEndPrev.X, cDivPntEndPrev.Y, out dClosesPointX, out dClosesPointY))
          {
            bool bTrovato = false;
            foreach (var cP in cPointsEsclList)
            {
              if (cP.Nome == cPntEnd.Nome)
              {
                bTrovato = true;
                break;
              }
            }
            if (!bTrovato) cPointsEsclList.Add(cPntEnd);
          }
          else
          {
            cPntEnd.Position = new AnPoint3d(dClosesPointX, dClosesPointY, 0);
            cPointsAdattabili.Add(cPntEnd);
          }
        }
      }

      Program.Database.SetAdattaPoints(cPointsAdattabili);
      Program.Database.SetAdattaPointsEsl(cPointsEsclList);
    }

    /// <summary>
    /// First scans every edge of every area for the one with the smallest dClosesDist from the
    /// start point. If that edge is within dDistMax, the line through the start point and its
    /// neighbour is intersected with the edge's line. The result is accepted only when it lies
    /// within 0.002 of the edge and no farther than dDistMax from the start. Example: dDistMax 0.5,
    /// nearest edge 0.3 away, intersection 0.6 along the line → rejected.
    /// </summary>
    static bool FindAddattaPoints(double dDistMax, List<AnGlobalArea> cAreeList,
      double dPntStartX, double dPntStartY, double cDivPntStartSuccX, double cDivPntStartSuccY,
      out double dClosesPointX, out double dClosesPointY)
    {
      dClosesPointX = 0;
      dClosesPointY = 0;

      AnPoint3d cPointOut1 = null;
      AnPoint3d cPointOut2 = null;
      double dClosesDist;
      double dPerpDist;
      double dDist = 99999;

      List<double> povertex2dx = new List<double>();
      List<double> povertex2dy = new List<double>();
      foreach (var cArea in cAreeList)
      {
        // Edges join consecutive PolyPoints only, starting at index 1. The pair from last back to
        // first is not tested, so an outline must repeat its first point for that edge to be
        // considered.
        for (int i = 1; i < cArea.PolyPoints.Count; i++)
        {
          AnPoint3d p1 = cArea.PolyPoints[i - 1].Position;
          AnPoint3d p2 = cArea.PolyPoints[i].Position;
          povertex2dx.Add(p1.X);
          povertex2dy.Add(p1.Y);

          AnUtility.GetDistancePointToSegment(dPntStartX, dPntStartY,
            p1.X, p1.Y, p2.X, p2.Y, out dClosesDist, out dPerpDist);
          // Strict less-than keeps the first edge found when distances tie.
          if (dClosesDist < dDist)
          {
            dDist = dClosesDist;
            cPointOut1 = p1;
            cPointOut2 = p2;
          }
        }
      }
      if (dDist <= dDistMax)
      {
        AnUtility.GetLineIntersection(dPntStartX, dPntStartY, cDivPntStartSuccX, cDivPntStartSuccY,
          cPointOut1.X, cPointOut1.Y, cPointOut2.X, cPointOut2.Y, out dClosesPointX, out dClosesPointY);

        AnUtility.GetDistancePointToSegment(dClosesPointX, dClosesPointY,
          cPointOut1.X, cPointOut1.Y, cPointOut2.X, cPointOut2.Y, out dClosesDist, out dPerpDist);

        var dist = AnUtility.GetDistance2d(dPntStartX, dPntStartY, dClosesPointX, dClosesPointY);
        // The 0.002 test rejects intersections that fall on the edge's extension rather than on
        // the edge itself.
        if (Math.Abs(dClosesDist) >= 0.002 || dist > dDistMax)
          return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Keeps asking for a point name and adapting it. The loop stops when SelectPointName returns a
    /// positive status or when AdattaPoint returns false because the location pick was cancelled.
    /// </summary>
    internal static void AdattaManuale()
    {
      string strPointName;
      int nStatus;
      do
      {
        nStatus = AnMenuController.SelectPointName(out strPointName);
        if (nStatus > 0) break;
      } while (AdattaPoint(strPointName));
    }

    internal static bool AdattaPoint(string csPointName)
    {
      // The active document stays locked for the whole edit, covering the database update, both
      // moves and the redraw.
      using (Program.PromptMng.ActiveDocument.LockDocument())
      {
        double x; double y; double z;
        int nStatus;
        // The point's current coordinates become the base point of the following pick.
        Program.EngineMng.GetCoord(csPointName, out x, out y, out z, out nStatus);
        AnPoint3d puntoBase = new AnPoint3d(x, y, z);

        AnPoint3d newPoint;
        // A positive status means the pick did not complete, so nothing is recorded or moved.
        if (Program.PromptMng.SelectPoint("Selezionare un Punto del disegno:", true, puntoBase, out newPoint) > 0)
          return false;

        // A fresh AnGlobalPoint carries only the name and the picked position into the database
        // calls.
        AnGlobalPoint cPoint = new AnGlobalPoint(csPointName, "");
        cPoint.Position = new AnPoint3d(newPoint.X, newPoint.Y, newPoint.Z);
        Program.Database.AddAdattaPoint(cPoint);
        Program.Database.RemoveAdattapointEscl(cPoint);

        // Both the drawn point and the station of the same name are moved to the picked location.
        AnDrawMng.MovePoint(csPointName, newPoint.X, newPoint.Y, newPoint.Z, true, false);
        AnDrawMng.MoveStation(csPointName, newPoint.X, newPoint.Y, newPoint.Z, true);

        Program.EngineMng.DrawLibrettoExclusePoints(false, true);
        return true;
      }
    }

    /// <summary>
    /// Starts from a code generated by ProcessAreaName, except that a proposal area whose name has
    /// no "$" offers its own name. After the dialog is confirmed, the code is written to the
    /// proposal parcel found by the selected area's name and to each of its annexed areas. Returns
    /// false on cancel or when no proposal parcel has that name.
    /// </summary>
    internal static bool ModifyCodiceArea(AnGlobalArea cAreaSel)
    {
      string sCode = Program.EngineMng.ProcessAreaName('A', 'A');
      if (cAreaSel.IsProposta && !cAreaSel.Name.Contains("$"))
      {
        sCode = cAreaSel.Name;
      }
      AnPropAreaDlg cPropAreaDlg = new AnPropAreaDlg(sCode);
      if (!Program.ShowDialog(cPropAreaDlg)) return false;
      sCode = cPropAreaDlg.NameSel;

      AnGlobalArea cPropArea;
      if (!Program.EngineMng.GetParticellaPropostaFromName(cAreaSel.Name, out cPropArea))
        return false;
      cPropArea.AnPolygon.Particella = sCode;
      // Annexed areas get the code both as their particella and as their proposal mother parcel,
      // so they follow the renamed parcel.
      foreach (var cArea in cPropArea.AreeAnnesse)
      {
        cArea.AnPolygon.Particella = sCode;
        cArea.AnPolygon.ParticellaMadrePrp = sCode;
      }

      Program.EngineMng.DrawProposta(true);

      return true;
    }

    /// <summary>
    /// Shows details of each picked parcel until the pick returns status 0. Area and perimeter use
    /// three decimals in the current culture, so 1234.5 shows as 1234.500.
    /// </summary>
    internal static void PropostaPropParticelleMng()
    {
      AnGlobalArea cAreaSel;
      while (true)
      {
        int nStatus = AnMenuController.SelectPropostaOrEstrattoArea("Selezionare un punto interno ad una Particella", out cAreaSel);
        if (nStatus == 0) break;

        Program.MessageBox("Particella: " + cAreaSel.Name + "\n" +
          "Part. Madre: " + cAreaSel.AnPolygon.ParticellaMadre + "\n" +
          "Area: " + cAreaSel.AnPolygon.Area.ToString("f3") + "\n" +
          "Perimetro: " + cAreaSel.AnPolygon.Perimetro.ToString("f3"));
      }
    }

    /// <summary>
    /// Loops until a pick returns status 0 or a rename is cancelled or fails. The proposal grid is
    /// refilled after each successful rename.
    /// </summary>
    internal static void PropostaCodiciMng()
    {
      AnGlobalArea cAreaSel;
      while (true)
      {
        int nStatus = AnMenuController.SelectPropostaOrEstrattoArea("Selezionare un punto interno alla Particella da modificare", out cAreaSel);
        if (nStatus == 0) break;

        if (!ModifyCodiceArea(cAreaSel))
          break;
        Program.FillGrigliaAreeProposta();
      }
    }

    /// <summary>
    /// A single pick with no loop. The polygon is cleared before being removed from the survey, and
    /// then the proposal is redrawn.
    /// </summary>
    internal static void AreaDelete()
    {
      AnPolygon cAreaSel;
      if (AnMenuController.SelectPropostaArea("", true, out cAreaSel))
      {
        cAreaSel.Clear();
        Program.EngineMng.Survey.DeleteItem(cAreaSel);
        Program.EngineMng.DrawProposta(true);
      }

    }

    /// <summary>
    /// Toggles the picked proposal area between FABBRIC and PARTIC. Any type other than FABBRIC,
    /// including FABBANN, becomes FABBRIC. This overload reports cancellation as a positive status.
    /// </summary>
    internal static void TrasfInFabbricato()
    {
      while (true)
      {
        AnGlobalArea cAreaSel;
        int nStatus = AnMenuController.SelectPropostaArea("", true, out cAreaSel);
        if (nStatus > 0) break;
        var cAreaPropSel = (cAreaSel as AnGlobalArea).AnPolygon;
        if (cAreaPropSel.Type == (int)AN_POLYTYPES.FABBRIC)
          cAreaPropSel.Type = (int)AN_POLYTYPES.PARTIC;
        else
          cAreaPropSel.Type = (int)AN_POLYTYPES.FABBRIC;

        Program.EngineMng.DrawProposta(false);
      }
    }

    /// <summary>
    /// Works on buildings only; other types warn and ask again. A FABBRIC becomes an annexed
    /// building (FABBANN) of the proposal area around its barycentre, or is merged with a second
    /// picked parcel when no such area is found. A FABBANN is renamed through the dialog and
    /// becomes a FABBRIC again. Any cancelled pick or dialog ends the command.
    /// </summary>
    internal static void AnnettiFabbricato()
    {
      while (true)
      {
        AnPolygon cAreaSel;
        bool bRes = AnMenuController.SelectPropostaArea("Selezionare un punto interno ad un Fabbricato:", false, out cAreaSel);
        if (bRes == false) break;
        if (cAreaSel.Type != (int)AN_POLYTYPES.FABBRIC && cAreaSel.Type != (int)AN_POLYTYPES.FABBANN)
        {
          Program.MessageBox("Attenzione la Particella selezionata deve essere di tipo Fabbricato o Fabbricato Annesso!");
          continue;
        }
        if (cAreaSel.Type == (int)AN_POLYTYPES.FABBRIC)
        {
          List<AnGlobalArea> cAreasList;
          Program.EngineMng.GetPropostaAree(out cAreasList, false);

          // The barycentre, flattened to z 0, is the probe point used to find the parcel that
          // contains the building.
          AnPoint3d pntFound = new AnPoint3d(cAreaSel.GetBary().X, cAreaSel.GetBary().Y, 0);
          AnGlobalArea cAreaOut;
          // The building's own Particella is passed along with the probe point and the list of
          // proposal areas.
          var areaFound = Program.EngineMng.FindArea(pntFound, cAreasList, cAreaSel.Particella, out cAreaOut);
          if (!areaFound)
          {
            AnPolygon cAreaSel2;
            bRes = AnMenuController.SelectPropostaArea("Selezionare un punto interno ad una Particella:", true, out cAreaSel2);
            if (bRes == false) break;
            // A second pick that is itself a building ends the command instead of asking again.
            if (cAreaSel2.Type == (int)AN_POLYTYPES.FABBRIC || cAreaSel2.Type == (int)AN_POLYTYPES.FABBANN)
            {
              Program.MessageBox("Attenzione Particella selezionata non corretta!");
              break;
            }
            Program.EngineMng.AccorpaAreeProposta(cAreaSel, cAreaSel2);
          }
          else
          {
            // Once annexed, the building takes the containing parcel's name both as particella and
            // as proposal mother parcel.
            cAreaSel.Type = (int)AN_POLYTYPES.FABBANN;
            cAreaSel.Particella = cAreaOut.Name;
            cAreaSel.ParticellaMadrePrp = cAreaOut.Name;
          }
        }
        else
        {
          string strNewName = Program.EngineMng.ProcessAreaName('A', 'A');
          AnPropAreaDlg cPropAreaDlg = new AnPropAreaDlg(strNewName);
          if (Program.ShowDialog(cPropAreaDlg) == false) break;
          strNewName = cPropAreaDlg.NameSel;
          cAreaSel.Type = (int)AN_POLYTYPES.FABBRIC;
          cAreaSel.Particella = strNewName;
        }
        Program.EngineMng.DrawProposta(false);
      }
    }

    /// <summary>
    /// Returns false only when the type or the schema is missing. "MC" with "MAPPALE" writes three
    /// rows O, S and C for each proposal area. Otherwise, each visible extract area gets rows for
    /// each applicable operation. A "C" operation produces one row per proposed part, with surfaces
    /// scaled from real to nominal. The other operations copy the extract area through GetRow.
    /// </summary>
    internal static bool GenerateModelloCensuario(AnData cTipologiaSel, string csSchemaName,
      List<AnGlobalArea> cAreeEstrattoList, ref List<AnGlobalArea> cAreePropList, List<AnModCensOp> cOperazioniList,
      out ObservableCollection<AnModCensRow> m_cModelCensRows)
    {
      m_cModelCensRows = new ObservableCollection<AnModCensRow>();

      char cProvv = 'A';
      if (cTipologiaSel == null || string.IsNullOrEmpty(csSchemaName))
      {
        MessageBox.Show("Errore parametri in GenerateModelloCensuario");
        return false;
      }

      if (cTipologiaSel.Value.ToString() == "MC" && csSchemaName == "MAPPALE")
      {
        foreach (var cProp in cAreePropList)
        {
          // Each proposal area yields O and S rows for its mother parcel and a C row for its own
          // name, and all three share the same surface.
          AnModCensRow cModRow = new AnModCensRow(cProp.PartMadre);
          cModRow.Operazione = "O";
          cModRow.OrigPrinc = cProp.PartMadre;
          cModRow.OrigSub = "";
          double dSupTot = 0;
          {
            List<AnGlobalArea> cAreeEstrattoList2;
            Program.EngineMng.GetEstrattoAree(out cAreeEstrattoList2);
            // The loop does not stop at a match, so the last extract area with the same mother
            // parcel sets the surface; with no match it stays 0.
            for (int jj = 0; jj < cAreeEstrattoList2.Count(); jj++)
            {
              if (cAreeEstrattoList2[jj].PartMadre == cProp.PartMadre)
                dSupTot = cAreeEstrattoList2[jj].SuperficieNominale;
            }
          }
          double dSup = dSupTot;
          cModRow.SetEttari(dSup);
          cModRow.Natura = "SN";
          cModRow.Qualita = "3";
          cModRow.Classe = "1";
          m_cModelCensRows.Add(cModRow);

          cModRow = new AnModCensRow(cProp.PartMadre);
          cModRow.Operazione = "S";
          cModRow.OrigPrinc = cProp.PartMadre;
          cModRow.OrigSub = "";
          cModRow.Natura = "  ";
          m_cModelCensRows.Add(cModRow);

          cModRow = new AnModCensRow();
          cModRow.Operazione = "C";
          cModRow.OrigSub = "";
          cModRow.Provv = "a";
          cModRow.Definitiva = cProp.Name;
          cModRow.SetEttari(dSup);
          cModRow.Natura = "SN";
          cModRow.Qualita = "282";
          m_cModelCensRows.Add(cModRow);
        }
        
        return true;
      }

      try
      {
        for (int ii = 0; ii < cAreeEstrattoList.Count; ii++)
        {
          var cAreaEstratto = cAreeEstrattoList[ii];
          if (!cAreaEstratto.Visible) continue;
          string strPartEstrattoName = cAreaEstratto.Name;

          double dRealSup2 = 0;
          foreach (var cOp in cOperazioniList)
          {
            // ii counts hidden areas too, so ORIG operations apply only to the list's first area,
            // and only when that area is visible; every other area gets only non-ORIG operations.
            if (ii == 0 && cOp.Type == "OTHER") continue;
            if (ii != 0 && cOp.Type == "ORIG") continue;

            if (cOp.Name == "C")
            {
              // Works on a copy so that parts merged below can be removed without changing the
              // area's own list.
              List<AnData> cPartProps = new List<AnData>();
              cPartProps.AddRange(cAreaEstratto.ParticellePropNames);
              double dRealSupTotArea = 0;
              for (int jj = 0; jj < cPartProps.Count; jj++)
              {
                var cPartElem = cPartProps[jj];
                AnModCensRow cModRow = new AnModCensRow(strPartEstrattoName);
                cModRow.Operazione = cOp.Name;
                cModRow.OrigSub = "";
                cModRow.Provv = GetProvvisorio(cPartElem.Name);
                cProvv++;

                dRealSup2 = Norrimex.AnUtility.ConvertToDouble(cPartElem.Value.ToString());
                // Real surface is scaled to nominal. For example, a part of 300 in an area with
                // nominal 1000 and real 1200 gives 300 × 1000 / 1200 = 250.
                var dRealSup = dRealSup2 * cAreaEstratto.SuperficieNominale / cAreaEstratto.SuperficieReale;
                cModRow.SetEttari(dRealSup);
                if (String.IsNullOrEmpty(cAreaEstratto.Natura))
                  cModRow.Natura = "";
                else
                  cModRow.Natura = cAreaEstratto.Natura;

                var cPoint = cPartElem.Value2 as AnPoint2d;
                AnGlobalArea cPropArea;
                // The part's Value2 point decides which proposal area it belongs to.
                if (Program.EngineMng.FindArea(new AnPoint3d(cPoint.X, cPoint.Y, 0), cAreePropList, out cPropArea))
                {
                  // è la parte proposta
                  cModRow.PartProposta = cPropArea.Name;

                  // Exact equality means this single part is the whole proposal area. The row then
                  // keeps the extract's quality and class and has no lots.
                  if (dRealSup2 == cPropArea.SuperficieReale)
                  {
                    cModRow.Definitiva = cPropArea.Name;
                    if (cAreaEstratto.Qualita != null)
                      cModRow.Qualita = cAreaEstratto.Qualita.Value.ToString();
                    cModRow.Classe = cAreaEstratto.Classe;
                    dRealSupTotArea += dRealSup2;
                    dRealSup = dRealSup2 * cAreaEstratto.SuperficieNominale / cAreaEstratto.SuperficieReale;
                    cModRow.SetEttari(dRealSup);
                    cModRow.LottiProvv = "";
                    cModRow.LottiDef = "";
                  }
                  else
                  {
                    // Otherwise every later part whose point falls in the same proposal area is
                    // added in and removed from the copy, so one row covers that area. kk--
                    // compensates for the shift after removal. For example, parts of 120 and 80 in
                    // one area become a single row of 200.
                    for (int kk = jj + 1; kk < cPartProps.Count; kk++)
                    {
                      var cPartElem2 = cPartProps[kk];
                      var cPoint2 = cPartElem2.Value2 as AnPoint2d;
                      AnGlobalArea cPropArea2;
                      if (Program.EngineMng.FindArea(new AnPoint3d(cPoint2.X, cPoint2.Y, 0), cAreePropList, out cPropArea2) &&
                        cPropArea2.Name == cPropArea.Name)
                      {
                        dRealSup2 += Norrimex.AnUtility.ConvertToDouble(cPartElem2.Value.ToString());
                        cPartProps.Remove(cPartElem2);
                        kk--;
                      }
                    }
                    dRealSupTotArea += dRealSup2;
                    dRealSup = dRealSup2 * cAreaEstratto.SuperficieNominale / cAreaEstratto.SuperficieReale;
                    cModRow.SetEttari(dRealSup);
                    cModRow.Definitiva = cPropArea.Name;
                    // Types 16 and FR use quality 000 and hide the proposal area. Type 34 uses
                    // 000, and any other type uses 282. In every case except 16 and FR, the last
                    // character of the name, upper-cased, becomes LottiProvv; for example "12b"
                    // gives "B".
                    if (cTipologiaSel.Value.ToString() == "16" || cTipologiaSel.Value.ToString() == "FR")
                    {
                      cModRow.Qualita = "000";
                      cModRow.Classe = "";
                      cModRow.Definitiva = cPropArea.Name;
                      cPropArea.Visible = false;
                    }
                    else
                    {
                      if (cTipologiaSel.Value.ToString() == "34")
                      {
                        cModRow.Qualita = "000";
                        cModRow.Classe = "";
                      }
                      else
                      {
                        cModRow.Qualita = "282";
                        cModRow.Classe = "";
                      }
                      cModRow.LottiProvv = cPropArea.Name[cPropArea.Name.Length - 1].ToString().ToUpper();
                      cModRow.LottiDef = cPropArea.Name;
                      cPropArea.Visible = true;
                    }
                  }

                  // On the last part, the gap between the extract's real surface and the parts
                  // summed so far is added to that row, so the rows add up to the whole area. For
                  // example, real 1200 against 1199.6 summed adds 0.4 before scaling. jj is
                  // compared with the count after any removals.
                  var dErr = cAreaEstratto.SuperficieReale - dRealSupTotArea;
                  if (jj == cPartProps.Count - 1 && dErr != 0)
                  {
                    dRealSup = (dRealSup2 + dErr) * cAreaEstratto.SuperficieNominale / cAreaEstratto.SuperficieReale;
                    cModRow.SetEttari(dRealSup);
                  }

                  m_cModelCensRows.Add(cModRow);
                }
                else
                {
                  // A part whose point lies in no proposal area yields a row from GetRow carrying
                  // the extract area's full nominal surface.
                  AnModCensRow cExistRow = GetRow(strPartEstrattoName, cAreaEstratto, cOp);
                  m_cModelCensRows.Add(cExistRow);
                }
              }
            }
            else
            {
              AnModCensRow cExistRow = GetRow(strPartEstrattoName, cAreaEstratto, cOp);
              m_cModelCensRows.Add(cExistRow);
            }
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        Program.MessageBox(ex.Message);
      }
      return true;
    }

    /// <summary>
    /// Maps "1" through "26" to "a" through "z". Any other text, and a null string, falls to
    /// default and gives an empty string.
    /// </summary>
    static string GetProvvisorio(string csProvvisorio)
    {
      string strProvv = string.Empty;
      switch (csProvvisorio)
      {
        case "1":
          strProvv = "a";
          break;
        case "2":
          strProvv = "b";
          break;
        case "3":
          strProvv = "c";
          break;
        case "4":
          strProvv = "d";
          break;
        case "5":
          strProvv = "e";
          break;
        case "6":
          strProvv = "f";
          break;
        case "7":
          strProvv = "g";
          break;
        case "8":
          strProvv = "h";
          break;
        case "9":
          strProvv = "i";
          break;
        case "10":
          strProvv = "j";
          break;
        case "11":
          strProvv = "k";
          break;
        case "12":
          strProvv = "l";
          break;
        case "13":
          strProvv = "m";
          break;
        case "14":
          strProvv = "n";
          break;
        case "15":
          strProvv = "o";
          break;
        case "16":
          strProvv = "p";
          break;
        case "17":
          strProvv = "q";
          break;
        case "18":
          strProvv = "r";
          break;
        case "19":
          strProvv = "s";
          break;
        case "20":
          strProvv = "t";
          break;
        case "21":
          strProvv = "u";
          break;
        case "22":
          strProvv = "v";
          break;
        case "23":
          strProvv = "w";
          break;
        case "24":
          strProvv = "x";
          break;
        case "25":
          strProvv = "y";
          break;
        case "26":
          strProvv = "z";
          break;
        default:
          return "";
      }

      return strProvv;
    }

    /// <summary>
    /// "S" rows carry zero surface and an empty quality. Every other operation copies the extract
    /// area's nominal surface, natura, quality and class.
    /// </summary>
    static AnModCensRow GetRow(string csPartEstrattoName, AnGlobalArea cAreaEstratto, AnModCensOp cOp)
    {
      AnModCensRow cModRow = new AnModCensRow(csPartEstrattoName);
      cModRow.Operazione = cOp.Name;
      cModRow.OrigPrinc = csPartEstrattoName;
      cModRow.OrigSub = "";
      if (cOp.Name == "S")
      {
        cModRow.SetEttari(0);
        cModRow.Qualita = "";
      }
      else
      {
        cModRow.SetEttari(cAreaEstratto.SuperficieNominale);
        if (String.IsNullOrEmpty(cAreaEstratto.Natura))
          cModRow.Natura = "";
        else
          cModRow.Natura = cAreaEstratto.Natura;
        if (cAreaEstratto.Qualita != null)
          cModRow.Qualita = cAreaEstratto.Qualita.Value.ToString();
        cModRow.Classe = cAreaEstratto.Classe;
      }
      return cModRow;
    }

    /// <summary>
    /// Reads the embedded XML and turns each CAMPO element into an AnData: the ID attribute as
    /// Name, TITOLO text as Value and DESCRIZIONE text as Value2. Other child elements are ignored.
    /// A missing resource makes the StreamReader constructor throw, and a CAMPO without ID fails on
    /// Attributes["ID"].
    /// </summary>
    internal static void LoadModCensHelp(out List<AnData> cCampiList)
    {
      cCampiList = new List<AnData>();
      var assembly = Assembly.GetExecutingAssembly();
      var resourceName = "Norrimex.Dll.ModCensRowHelp.xml";

      StreamReader cReader = new StreamReader(assembly.GetManifestResourceStream(resourceName));
      XmlDocument cXmlDoc = new XmlDocument();
      cXmlDoc.Load(cReader);

      XmlNodeList cCampoList = cXmlDoc.GetElementsByTagName("CAMPO");
      foreach (XmlNode cNode in cCampoList)
      {
        AnData cData = new AnData("", "");
        // The item is added before it is filled, so a CAMPO with no TITOLO still appears with its
        // initial empty Value.
        cCampiList.Add(cData);

        string strCampoID = cNode.Attributes["ID"].InnerText;
        cData.Name = strCampoID;
        foreach (XmlNode item in cNode.ChildNodes)
        {
          // If a CAMPO has several TITOLO or DESCRIZIONE children, the last one wins.
          if (item.Name == "TITOLO")
          {
            cData.Value = item.InnerText;
          }
          else if (item.Name == "DESCRIZIONE")
          {
            cData.Value2 = item.InnerText;
          }
        }
      }
    }

    static public void VerificaNormativaPregeo(out List<AnData> cErrorList)
    {
      cErrorList = new List<AnData>();

      List<AnObject> cLibretto;
      // The book is fetched once and shared by the two checks that take it. The triangle checks
      // read stations and points through the engine themselves.
      Program.EngineMng.GetLibretto(out cLibretto);

      // The call order fixes the order of rows in cErrorList.
      VerifyRiga0(ref cErrorList);
      VerifyNameAndCommPoints(cLibretto, ref cErrorList);
      VerifyDistanceFromFiduciali(ref cErrorList);
      VerifyStationsInTriangoloFiduciali(ref cErrorList);
      VerifyPointsInTriangoloFiduciali(ref cErrorList);
      VerifyCountournPointsExist(cLibretto, ref cErrorList);
    }

    /// <summary>
    /// Adds one row for each polygon vertex whose name the engine does not know. A name repeated in
    /// several polygons is reported once per polygon.
    /// </summary>
    static private void VerifyCountournPointsExist(List<AnObject> cLibretto, ref List<AnData> cErrorList)
    {
      foreach (AnObject cObj in cLibretto)
      {
        if (cObj is AnPolygon)
        {
          AnPolygon cPoly = cObj as AnPolygon;
          List<AnPolygonVertex> cVertexArea = new List<AnPolygonVertex>();
          cPoly.GetItems(cVertexArea);
          foreach (AnPolygonVertex cVertex in cVertexArea)
          {
            if (!Program.EngineMng.ExistPoint(cVertex.Name))
            {
              AnData cData = new AnData("Contorno " + cPoly.Name + " errato", "Punto " + cVertex.Name + " non trovato");
              cErrorList.Add(cData);
            }
          }
        }
      }
    }

    /// <summary>
    /// Stops at the first failing field, so it adds at most one row. The fields are checked in this
    /// order: Anno, Tecnico, Protocollo, CodeComune, Foglio, Mappale. Anno must be exactly 8
    /// characters, so a 6-character value fails.
    /// </summary>
    static private void VerifyRiga0(ref List<AnData> cErrorList)
    {
      AnRiga0 cRiga0;
      Program.EngineMng.GetRiga0(out cRiga0);

      if (string.IsNullOrEmpty(cRiga0.Anno))
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Data è obbligatorio");
        cErrorList.Add(cData);
        return;
      }
      else if (cRiga0.Anno.Length != 8)
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Data deve essere di 8 caratteri");
        cErrorList.Add(cData);
        return;
      }
      if (string.IsNullOrEmpty(cRiga0.Tecnico))
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Tecnico è obbligatorio");
        cErrorList.Add(cData);
        return;
      }
      if (string.IsNullOrEmpty(cRiga0.Protocollo))
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Protocollo è obbligatorio");
        cErrorList.Add(cData);
        return;
      }
      if (string.IsNullOrEmpty(cRiga0.CodeComune))
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Comune è obbligatorio");
        cErrorList.Add(cData);
        return;
      }
      if (string.IsNullOrEmpty(cRiga0.Foglio))
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Foglio è obbligatorio");
        cErrorList.Add(cData);
        return;
      }
      if (string.IsNullOrEmpty(cRiga0.Mappale))
      {
        AnData cData = new AnData("Riga 0 errata", "Il parametro Mappale è obbligatorio");
        cErrorList.Add(cData);
        return;
      }
    }

    /// <summary>
    /// Names of CEL and GPS stations and their points must start with "PF" or pass
    /// AnUtility.IsNumber, and point comments must not pass it. Alignments, comments, polygonals
    /// and relations are skipped.
    /// </summary>
    static void VerifyNameAndCommPoints(List<AnObject> cLibretto, ref List<AnData> cErrorList)
    {
      foreach (AnObject cObj in cLibretto)
      {
        if (cObj is AnStationCel)
        {
          List<AnPointCel> cPointList = new List<AnPointCel>();
          AnStationCel cStatCel = (cObj as AnStationCel);
          cStatCel.GetItems(cPointList);

          if (!cStatCel.Name.StartsWith("PF") && !AnUtility.IsNumber(cStatCel.Name))
          {
            AnData cData = new AnData("Nome Punto " + cStatCel.Name + " errato", "Per i Nomi dei Punti sono previsti solo numeri");
            cErrorList.Add(cData);
          }

          foreach (AnObject cObj2 in cPointList)
          {
            var cPoint = cObj2 as AnPointCel;
            if (!cPoint.Name.StartsWith("PF") && !AnUtility.IsNumber(cPoint.Name))
            {
              AnData cData = new AnData("Punto " + cPoint.Name + " errato", "Per i Nomi dei Punti sono previsti solo numeri");
              cErrorList.Add(cData);
            }
            if (AnUtility.IsNumber(cPoint.Commento))
            {
              AnData cData = new AnData("Punto " + cPoint.Name + " errato", "I Commenti dei Punti non possono essere numeri");
              cErrorList.Add(cData);
            }
          }
        }
        else if (cObj is AnStationGPS)
        {
          AnStationGPS cStatGPS = cObj as AnStationGPS;

          if (!cStatGPS.Name.StartsWith("PF") && !AnUtility.IsNumber(cStatGPS.Name))
          {
            AnData cData = new AnData("Punto " + cStatGPS.Name + " errato", "Per i Nomi dei Punti sono previsti solo numeri");
            cErrorList.Add(cData);
          }

          List<AnPointGPS> cPointList = new List<AnPointGPS>();
          cStatGPS.GetItems(cPointList);

          foreach (AnObject cObj2 in cPointList)
          {
            var cPoint = cObj2 as AnPointGPS;
            if (!cPoint.Name.StartsWith("PF") && !AnUtility.IsNumber(cPoint.Name))
            {
              AnData cData = new AnData("Punto " + cPoint.Name + " errato", "Per i Nomi dei Punti sono previsti solo numeri");
              cErrorList.Add(cData);
            }
            if (AnUtility.IsNumber(cPoint.Commento))
            {
              AnData cData = new AnData("Punto " + cPoint.Name + " errato", "I Commenti dei Punti non possono essere numeri");
              cErrorList.Add(cData);
            }
          }
        }
        else if (cObj is AnAllineamento)
        {
          continue;
        }
        else if (cObj is AnCommento)
        {
          continue;
        }
        else if (cObj is AnPolygonal)
        {
          continue;
        }
        else if (cObj is AnPolygon)
        {
          AnPolygon cPoly = cObj as AnPolygon;
          string sPoint;
          bool bIsVertex;
          Program.EngineMng.IsVertex(cPoly, out sPoint, out bIsVertex);
        }
        else if (cObj is AnRelazione)
        {
          continue;
        }
      }
    }

    /// <summary>
    /// With two or fewer fiducial points, adds two rows and stops. Otherwise, every pair of
    /// selected fiducial points is measured with engine coordinates read by name; for example, four
    /// selected points give six pairs. A pair farther apart than 350 gets a row, and exactly 350
    /// passes.
    /// </summary>
    static void VerifyDistanceFromFiduciali(ref List<AnData> cErrorList)
    {
      double x1, y1, z1, x2, y2, z2;
      int nRes1, nRes2;
      AnStationPF cPFStat;
      ObservableCollection<AnGlobalPF> cPointPFList;
      Program.EngineMng.GetFiduciali(out cPFStat, out cPointPFList);
      // The count includes unselected fiducial points, while the pair loop below skips them.
      if (cPointPFList.Count <= 2)
      {
        AnData cData1 = new AnData("Rilievo non ammissibile.", "Il libretto riferisce " + cPointPFList.Count.ToString() + " Punti Fiduciali");
        cErrorList.Add(cData1);
        cData1 = new AnData("Rilievo non ammissibile.", "Nessun Punto del rilievo all'interno della maglia dei Punti Fiduciali");
        cErrorList.Add(cData1);
        return;
      }
      for (int ii = 0; ii < cPointPFList.Count; ii++)
      {
        var cPF1 = cPointPFList[ii];
        if (!cPF1.IsSelected) continue;
        for (int jj = ii + 1; jj < cPointPFList.Count; jj++)
        {
          var cPF2 = cPointPFList[jj];
          if (!cPF2.IsSelected) continue;

          DalneRex.Analist.CoordDicGet(Program.EngineMng.m_hEngine, cPF1.Nome, out x1, out y1, out z1, out nRes1);
          DalneRex.Analist.CoordDicGet(Program.EngineMng.m_hEngine, cPF2.Nome, out x2, out y2, out z2, out nRes2);

          var dist = Norrimex.AnUtility.GetDistance2d(x1, y1, x2, y2);
          if (dist <= 350) continue;
          AnData cData = new AnData("Distanza tra i PF " + cPF1.Nome + " e " + cPF2.Nome + " errata.", "Distanza tra i PF = " + dist.ToString("f2") + " superiore a 350 mt.");
          cErrorList.Add(cData);
        }
      }
    }

    /// <summary>
    /// One row for each station (CEL or GPS) that lies in no triangle of three selected fiducial
    /// points.
    /// </summary>
    static void VerifyStationsInTriangoloFiduciali(ref List<AnData> cErrorList)
    {
      List<List<AnPoint3d>> cTriangoli;
      if (!GetTriangoliFiduciali(out cTriangoli))
        return;
      List<AnData> cStationsList;
      Program.EngineMng.GetStationsList(out cStationsList);
      foreach (AnData cStation in cStationsList)
      {
        // A station whose coordinates the engine cannot find counts as lying outside every
        // triangle.
        if (IsInTriangoloFiduciali(cStation.Name, cTriangoli))
          continue;
        AnData cData = new AnData("Stazione " + cStation.Name + " errata", "La Stazione non è interna a nessun triangolo di Punti Fiduciali");
        cErrorList.Add(cData);
      }
    }

    /// <summary>
    /// One row when no measured point (of a CEL or GPS station) lies in a triangle of three
    /// selected fiducial points.
    /// </summary>
    static void VerifyPointsInTriangoloFiduciali(ref List<AnData> cErrorList)
    {
      List<List<AnPoint3d>> cTriangoli;
      // Exists stops at the first point found inside a triangle. When three or more fiducial
      // points exist but fewer than three are selected, there are no triangles, so this row is
      // added and every station is flagged above.
      if (!GetTriangoliFiduciali(out cTriangoli) || GetNomiPunti().Exists(csName => IsInTriangoloFiduciali(csName, cTriangoli)))
        return;
      AnData cData = new AnData("Rilievo non ammissibile.", "Nessun Punto del rilievo all'interno della maglia dei Punti Fiduciali");
      cErrorList.Add(cData);
    }

    /// <summary>The names of the points the book's CEL and GPS stations measure.</summary>
    static List<string> GetNomiPunti()
    {
      // Only measured point names are collected, not the stations' own names. A point measured
      // from several stations appears once for each station.
      List<string> cNames = new List<string>();
      List<AnObject> cLibretto;
      Program.EngineMng.GetLibretto(out cLibretto);
      foreach (AnObject cObj in cLibretto)
      {
        if (cObj is AnStationCel)
        {
          List<AnPointCel> cPointList = new List<AnPointCel>();
          (cObj as AnStationCel).GetItems(cPointList);
          cNames.AddRange(cPointList.ConvertAll(cPoint => cPoint.Name));
        }
        else if (cObj is AnStationGPS)
        {
          List<AnPointGPS> cPointList = new List<AnPointGPS>();
          (cObj as AnStationGPS).GetItems(cPointList);
          cNames.AddRange(cPointList.ConvertAll(cPoint => cPoint.Name));
        }
      }
      return cNames;
    }

    /// <summary>
    /// The triangles of every three selected fiducial points (east, north); false with two
    /// fiducial points or fewer, which VerifyDistanceFromFiduciali already reports.
    /// </summary>
    static bool GetTriangoliFiduciali(out List<List<AnPoint3d>> cTriangoli)
    {
      cTriangoli = new List<List<AnPoint3d>>();
      AnStationPF cPFStat;
      ObservableCollection<AnGlobalPF> cPointPFList;
      Program.EngineMng.GetFiduciali(out cPFStat, out cPointPFList);
      if (cPointPFList.Count <= 2)
        return false;
      // Only selected points are used, projected to (Est, Nord). n selected points give
      // n·(n−1)·(n−2)/6 triangles; for example, 5 give 10.
      List<AnPoint3d> cPF = cPointPFList.Where(cPoint => cPoint.IsSelected).Select(cPoint => new AnPoint3d(cPoint.Est, cPoint.Nord, 0.0)).ToList();
      for (int ii = 0; ii < cPF.Count; ii++)
        for (int jj = ii + 1; jj < cPF.Count; jj++)
          for (int kk = jj + 1; kk < cPF.Count; kk++)
            cTriangoli.Add(new List<AnPoint3d> { cPF[ii], cPF[jj], cPF[kk] });
      return true;
    }

    static bool IsInTriangoloFiduciali(string csName, List<List<AnPoint3d>> cTriangoli)
    {
      double dX, dY, dZ;
      int nType;
      // A name without coordinates counts as outside. Height is dropped, so the containment test
      // is planar.
      if (!Program.EngineMng.GetCoord(csName, out dX, out dY, out dZ, out nType))
        return false;
      AnPoint3d cPoint = new AnPoint3d(dX, dY, 0.0);
      return cTriangoli.Exists(cTriangolo => AnUtility.IsPointInPolygon(cPoint, cTriangolo));
    }
    #endregion
  }
}
