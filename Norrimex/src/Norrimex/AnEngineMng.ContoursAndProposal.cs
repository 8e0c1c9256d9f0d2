/*
 * Collects contour polylines from the engine, sorts their vertices by the Colore and Stile
 * strings, and turns them into closed rings and open dividing lines that split each extract
 * polygon into proposal areas. ElaboraProposta drives the flow. It loads contours, adjusted points
 * and extract polygons, and gathers dividing lines through GetContDividenti and
 * GetContChiusiRossi, which both chain contours on shared end vertices through
 * UnionDivWithCommonVertex. It then splits each polygon, drops duplicate pieces and builds the
 * rest with CreateAreaProposta. The cDefinitivi list carries naming state: ElaboraProposta resets
 * it and ProcessAreaNameEx extends it. AccorpaAreeProposta merges two proposal polygons on its own
 * and reassigns their Particella codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DalneRex;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.GraphicsSystem;
using System.Security.Permissions;
using Autodesk.AutoCAD.Internal;
using System.Security.Authentication.ExtendedProtection;
using System.Diagnostics.Eventing.Reader;

namespace Norrimex
{
    public partial class AnEngineMng
    {		
		/// <summary>
		/// Returns true only when the first and last vertex share a Nome and every vertex after the
		/// first has Colore "R" and Stile "C". The first vertex's own colour and style are never
		/// checked, and an empty or single-point list returns true.
		/// </summary>
		private bool IsContornoChiusoRosso(List<AnGlobalPoint> cVertexList)
        {
			if(cVertexList.Count >= 2 && cVertexList[0].Nome != cVertexList[cVertexList.Count - 1].Nome)
			{
				return false;
			}
			for (int rr = 1; rr < cVertexList.Count; rr++)
			{
				AnGlobalPoint cVertexObj = cVertexList[rr];
				if (cVertexObj.Colore != "R" || cVertexObj.Stile != "C")
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Splits each contour into runs of consecutive vertices, where a vertex with Colore "N" or
		/// a Stile other than "C" ends the run and is never part of one. A run is kept only if it
		/// has more than two vertices and starts and ends on the same Nome. For example, A B C A N
		/// D yields the closed run A B C A, while D alone is dropped.
		/// </summary>
		public void GetContChiusiRossi(out List<List<AnGlobalPoint>> cAreeList)
		{
			List<AnGlobalArea> cContorniList;
			cAreeList = new List<List<AnGlobalPoint>>();
			Program.EngineMng.GetContorni(out cContorniList);
			foreach (AnGlobalArea cContorno in cContorniList)
			{
				List<AnGlobalPoint> cVertexList = new List<AnGlobalPoint>();
				for (int i = 0; i < cContorno.PolyPoints.Count; i++)
				{
					AnGlobalPoint cPoint = cContorno.PolyPoints[i];
					if(cPoint.Colore == "N" || cPoint.Stile != "C")
					{
						// A breaking vertex closes the current run, which is kept only if it forms
						// a closed ring.
						if(cVertexList.Count > 2 && cVertexList[0].Nome == cVertexList[cVertexList.Count -1].Nome)
						{
							cAreeList.Add(cVertexList);
						}
						cVertexList = new List<AnGlobalPoint>();
						continue;
					}
					cVertexList.Add(cPoint);
				}
				// The last run of a contour has no breaking vertex after it, so it is checked
				// here.
				if(cVertexList.Count > 2 && cVertexList[0].Nome == cVertexList[cVertexList.Count - 1].Nome)
                {
					cAreeList.Add(cVertexList);
				}
			}
		}
		/// <summary>
		/// Unlike the list overload, this one first chains open contours that meet at end vertices.
		/// It keeps a whole contour only when its ends share a Nome and no vertex has Colore "N" or
		/// a Stile other than "C", and it returns the contour's own AnPolygon.
		/// </summary>
		public void GetContChiusiRossi(out List<AnPolygon> cAreeList)
		{
			List<AnGlobalArea> cContorniList;
			cAreeList = new List<AnPolygon>();
			Program.EngineMng.GetContorni(out cContorniList);
			UnionDivWithCommonVertex(ref cContorniList);
			foreach (AnGlobalArea cContorno in cContorniList)
			{
				if (cContorno.PolyPoints[0].Nome != cContorno.PolyPoints[cContorno.PolyPoints.Count - 1].Nome)
				{
					continue;
				}
				bool bIsContornoChiusoRosso = true;
				for (int i = 0; i < cContorno.PolyPoints.Count; i++)
				{
					AnGlobalPoint cPoint = cContorno.PolyPoints[i];
					if (cPoint.Colore == "N" || cPoint.Stile != "C")
					{
						bIsContornoChiusoRosso = false;
						break;
                    }
                }
				if(bIsContornoChiusoRosso)
                {
					cAreeList.Add(cContorno.AnPolygon);
				}
			}
		}
        /// <summary>
        /// Scans cPolyPoints1 in order and, for each point, all of cPolyPoints2, stopping at the
        /// first pair with equal Nome. With no match it returns false and both indexes are 0, so
        /// callers must test the return value, because 0 is also a valid matching index.
        /// </summary>
        private bool GetCommonPointIndex(List<AnGlobalPoint> cPolyPoints1, List<AnGlobalPoint> cPolyPoints2, out int nIndex1, out int nIndex2)
		{			
			nIndex1 = 0;
			nIndex2 = 0;
			for (int i = 0; i < cPolyPoints1.Count; i++)
			{
				var cPoint1 = cPolyPoints1[i];
				for (int j= 0; j < cPolyPoints2.Count; j++)
				{
					var cPoint2 = cPolyPoints2[j];
					if(cPoint1.Nome == cPoint2.Nome)
                    {
						nIndex1 = i;
						nIndex2 = j;
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Chains open contours end to end. When another contour shares a vertex that is an
		/// endpoint of both, its points are put before or after the main contour's points, reversed
		/// where needed. For example, main A B C and other C D E give A B C C D E, so the shared
		/// vertex appears twice.
		/// </summary>
		private void UnionDivWithCommonVertex(ref List<AnGlobalArea> cContorniList)
		{
			for (int i = 0; i < cContorniList.Count; i++)
			{
				// Closed contours never act as the main contour, but the inner loop can still
				// absorb one into an open contour.
				if(cContorniList[i].IsClosed)
				{
					continue;
				}
				List<AnGlobalPoint> cPolyPointsMain = cContorniList[i].PolyPoints;
				if(cPolyPointsMain.Count < 2)
                {
					continue;
				}
				for (int j  = 0; j < cContorniList.Count; j++)
                {
					if( i != j)
                    {
						List<AnGlobalPoint> cPolyPointsCmp = cContorniList[j].PolyPoints;
						if(cPolyPointsCmp.Count < 2)
                        {
							continue;
						}
						//Se nPointIndex1 è inizialeo finale si tratta di vertici di concatenamento
						if(GetCommonPointIndex(cPolyPointsMain, cPolyPointsCmp, out int nPointIndex1, out int nPointIndex2))
                        {
							// Only the first shared vertex found is considered, and a merge
							// happens only when it is an endpoint of both lists.
							List<AnGlobalPoint> cCommonPolyPoints = null;
							//Aggiungo in testa cPolyPointsCmp in ordine invertito
							if (nPointIndex1 == 0 && nPointIndex2 == 0)
                            {
                                cCommonPolyPoints = new List<AnGlobalPoint>(AnUtility.GetInversPoints(cPolyPointsCmp));
								cCommonPolyPoints.AddRange(cPolyPointsMain);
                            }
							//Aggiungo in testa cPolyPointsCmp
							else if (nPointIndex1 == 0 && nPointIndex2 == cPolyPointsCmp.Count - 1)
							{
								cCommonPolyPoints = new List<AnGlobalPoint>(cPolyPointsCmp);
								cCommonPolyPoints.AddRange(cPolyPointsMain);
							}
							//Aggiungo in coda cPolyPointsCmp
							else if (nPointIndex1 == cPolyPointsMain.Count - 1 && nPointIndex2 == 0)
							{
								cCommonPolyPoints = new List<AnGlobalPoint>(cPolyPointsMain);
								cCommonPolyPoints.AddRange(cPolyPointsCmp);
							}
							//Aggiungo in coda cPolyPointsCmp in ordine invertito
							else if (nPointIndex1 == cPolyPointsMain.Count - 1 && nPointIndex2 == cPolyPointsCmp.Count - 1)
							{
								cCommonPolyPoints = new List<AnGlobalPoint>(cPolyPointsMain);
								cCommonPolyPoints.AddRange(AnUtility.GetInversPoints(cPolyPointsCmp));
							}
							// When the shared vertex is an interior point of either list, no
							// branch matches and both contours stay unchanged.
							if(cCommonPolyPoints != null)
							{
								cContorniList[i].PolyPoints = cCommonPolyPoints;
								// Updating the local reference lets later j iterations test
								// against the grown chain, so several contours can join onto one.
								cPolyPointsMain = cCommonPolyPoints;
								// The absorbed contour is emptied rather than removed, so the
								// indexes i and j stay valid during the loops.
								cContorniList[j].PolyPoints = new List<AnGlobalPoint>();
							}
						}
					}
				}
			}
			// Keeps only contours with at least two points, which drops absorbed contours and any
			// that were short from the start, and reassigns the ref parameter to the new list.
			List<AnGlobalArea> cContorniListOut = new List<AnGlobalArea>();
			foreach (AnGlobalArea cContorno in cContorniList)
			{
				if(cContorno.PolyPoints.Count >= 2)
				{
					cContorniListOut.Add(cContorno);
				}
			}
			cContorniList = cContorniListOut;
		}
		/// <summary>
		/// Builds open dividing lines. Contours are cut into runs that are joined where they share
		/// an end Nome; runs with no "R" vertex are dropped, and each line is then extended along
		/// other lines that contain its end vertices. Contours that IsContornoChiusoRosso accepts
		/// are skipped. A true bGetVertexBlack lets vertices with Colore "N" stay inside runs.
		/// </summary>
		public void GetContDividenti(out List<List<AnGlobalPoint>> cDividendiList, bool bGetVertexBlack)
		{
			List<AnGlobalArea> cContorniList;
			Program.EngineMng.GetContorni(out cContorniList);
			string sNomeVertexPcl = "R";
			if (bGetVertexBlack)
				sNomeVertexPcl = "N";
			//Unisce i dividenti che hanno stessi vertici
			UnionDivWithCommonVertex(ref cContorniList);
			//Costruisce dividenti con vertici rossi e neri
			cDividendiList = new List<List<AnGlobalPoint>>();
			foreach (AnGlobalArea cContorno in cContorniList)
			{
				double nCoordZ;
				long nKeyItem;
				Program.PromptMng.AddPolyline(AnUtility.GetPoints3dList(cContorno.PolyPoints), "", false, out nCoordZ, out nKeyItem, false);
				List<AnGlobalPoint> cPolyPointsCont = cContorno.PolyPoints;
				if (cPolyPointsCont.Count < 2)
					continue;
				//Non esiste contorno chiuso rosso passante per due punti
				if (IsContornoChiusoRosso(cPolyPointsCont))
					continue;
				List<AnGlobalPoint> cVertexList = new List<AnGlobalPoint>();
				List<List<AnGlobalPoint>> cPolyPointsList = new List<List<AnGlobalPoint>>();
				for (int i = 0; i < cPolyPointsCont.Count; i++)
				{
					AnGlobalPoint cPoint = cPolyPointsCont[i];
					// The last vertex has no successor. With bGetVertexBlack false it joins the
					// run only when its Colore is "R" and its Stile is "C"; with bGetVertexBlack
					// true it is always added.
					if (i == cPolyPointsCont.Count - 1)
					{
						if (!bGetVertexBlack && ((cPoint.Colore != "R" && cPoint.Colore != sNomeVertexPcl) || cPoint.Stile != "C"))
							break;
						cVertexList.Add(cPoint);
					}
					else 
					{
						AnGlobalPoint cPointSucc = cPolyPointsCont[i + 1];
						// A run ends here when the next vertex has a Stile other than "C", or has
						// Colore "N" while bGetVertexBlack is false. The current vertex is still
						// added as the run's last point if its Colore qualifies and its Stile is
						// "C". For example, R1 R2 N3 R4, all with Stile "C", gives the runs R1 R2
						// and N3 R4.
						if ((bGetVertexBlack == false && cPointSucc.Colore == "N") || cPointSucc.Stile != "C")
						{
							if (cPoint.Colore == "R" || (bGetVertexBlack == true && cPoint.Colore == "N"))
							{
								if (cPoint.Stile == "C")
									cVertexList.Add(cPoint);
							}
							
							// Runs whose ends share a Nome are closed rings and are not kept as
							// dividing lines, and single-point runs are dropped.
							if (cVertexList.Count >= 2 && cVertexList[0].Nome != cVertexList[cVertexList.Count - 1].Nome)
							{
								cPolyPointsList.Add(cVertexList);
							}
							cVertexList = new List<AnGlobalPoint>();
							continue;
						}
						cVertexList.Add(cPoint);
					}					
				}
				// The trailing run is kept without the closed-ring check.
				if (cVertexList.Count >= 2)
				{
					cPolyPointsList.Add(cVertexList);
				}
				//Elimino doppioni
				for (int i = 0; i < cPolyPointsList.Count; i++)
				{
					List<AnGlobalPoint> cVertexListI = cPolyPointsList[i];
					for (int j = i + 1; j < cPolyPointsList.Count; j++)
					{
						List<AnGlobalPoint> cVertexListJ = cPolyPointsList[j];
						if (cVertexListJ.Count < 2)
							continue;
						if (cVertexListI[0].Nome == cVertexListJ[0].Nome)
						{
							for (int k = 1; k < cVertexListJ.Count; k++)
								cVertexListI.Insert(0, cVertexListJ[k]);
							cVertexListJ.Clear();
						}
						else if (cVertexListI[0].Nome == cVertexListJ[cVertexListJ.Count - 1].Nome)
						{
							for (int k = cVertexListJ.Count - 2; k >= 0 ; k--)
								cVertexListI.Insert(0, cVertexListJ[k]);
							cVertexListJ.Clear();
						}
						else if (cVertexListI[cVertexListI.Count - 1].Nome == cVertexListJ[0].Nome)
						{
							for (int k = 1; k < cVertexListJ.Count; k++)
								cVertexListI.Add(cVertexListJ[k]);
							cVertexListJ.Clear();
						}
						else if (cVertexListI[cVertexListI.Count - 1].Nome == cVertexListJ[cVertexListJ.Count - 1].Nome)
						{
							for (int k = cVertexListJ.Count - 2; k >= 0; k--)
								cVertexListI.Add(cVertexListJ[k]);
							cVertexListJ.Clear();
						}
					}
				}
				// Cleared runs and runs with no vertex of Colore "R" are not returned.
				foreach (List<AnGlobalPoint> cPolyPoints in cPolyPointsList)
				{
					if (cPolyPoints.Count == 0)
						continue; 
					bool bHaveRedVertex = false;
					foreach(AnGlobalPoint cPoint in cPolyPoints)
                    {
						if(cPoint.Colore == "R")
                        {
							bHaveRedVertex = true;
							break;
                        }
                    }
					if (bHaveRedVertex)					
						cDividendiList.Add(cPolyPoints);
				}
			}
			//Fondo cDividendiList che terminano su altri 
			for (int i = 0; i < cDividendiList.Count; i++)
			{
				// The start and end vertices are read once before the j loop. If line J contains
				// the start at index k, J's points before k are prepended to I; if it contains the
				// end, J's points after k are appended. For example, I = C D and J = A B C give A
				// B C D. Lists change in place, so an extended line can serve as J for later
				// lines.
				List<AnGlobalPoint> cPolyPointsI = cDividendiList[i];												
				AnGlobalPoint cStartPoint = cPolyPointsI[0];
				AnGlobalPoint cEndPoint = cPolyPointsI[cPolyPointsI.Count - 1];
				for (int j = 0; j < cDividendiList.Count; j++)
				{
					if(i == j)
						continue;
					List<AnGlobalPoint> cPolyPointsJ  = cDividendiList[j];										
					for (int k = 0; k < cPolyPointsJ.Count; k++)
					{
						if(cPolyPointsJ[k].Nome == cStartPoint.Nome)
						{							
							for (int l = k - 1; l >= 0; l--)
								cPolyPointsI.Insert(0, cPolyPointsJ[l]);
							break;
						} 
						if (cPolyPointsJ[k].Nome == cEndPoint.Nome)
						{							
							for (int l = k + 1; l < cPolyPointsJ.Count; l++)
								cPolyPointsI.Add(cPolyPointsJ[l]);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Looks in each extract area for vertices within 0.02 of cP1 and of cP2 in both X and Y.
		/// It returns the vertices strictly between them along the side with fewer points, ordered
		/// to start next to cP1. It returns false when no area holds both points or the chosen side
		/// is empty, and when several vertices match, the last one found wins.
		/// </summary>
		private bool FindSideEstratto(List<AnGlobalArea> cEstrattoAreeList, AnGlobalPoint cP1, AnGlobalPoint cP2, out List<AnGlobalPoint> cPointsSideOut)
		{
			cPointsSideOut = null;
			foreach (AnGlobalArea cEstrattoArea in cEstrattoAreeList)
			{
				List<AnGlobalPoint> cEstrattoPoints = cEstrattoArea.PolyPoints;
				int nIndexP1 = -1;
				int nIndexP2 = -1;
				for (int i = 0; i < cEstrattoPoints.Count; i++)
				{
					AnGlobalPoint cPoint = cEstrattoPoints[i];
					if (Math.Abs(cPoint.Position.X - cP1.Position.X) <= 0.02 && Math.Abs(cPoint.Position.Y - cP1.Position.Y) <= 0.02)
						nIndexP1 = i;
					else if (Math.Abs(cPoint.Position.X - cP2.Position.X) <= 0.02 && Math.Abs(cPoint.Position.Y - cP2.Position.Y) <= 0.02)
						nIndexP2 = i;
				}
				//Trovato nell'estratto, ritorno la lista dei punti 
				if (nIndexP1 != -1 && nIndexP2 != -1)
				{					
					// Swaps the indexes so that they ascend, which the side loops below depend on.
					if (nIndexP1 > nIndexP2)
					{
						int nTemp = nIndexP1;
						nIndexP1 = nIndexP2;
						nIndexP2 = nTemp;
					}
					List<AnGlobalPoint> cPointsSide1 = new List<AnGlobalPoint>();
					for (int i = nIndexP1 + 1 ; i < nIndexP2; i++)
					{
						cPointsSide1.Add(cEstrattoPoints[i]);
					}
					// The second side wraps around the ring. With 8 points, P1 at index 1 and P2
					// at index 4, side 1 is 2, 3 and side 2 is 5, 6, 7, 0, so side 1 is chosen.
					List<AnGlobalPoint> cPointsSide2 = new List<AnGlobalPoint>();
					for (int i = nIndexP2 + 1; i < cEstrattoPoints.Count; i++)
					{
						cPointsSide2.Add(cEstrattoPoints[i]);
					}
					for (int i = 0; i < nIndexP1; i++)
					{
						cPointsSide2.Add(cEstrattoPoints[i]);
					}
					// On a tie in point count, side 2 is returned.
					if (cPointsSide1.Count < cPointsSide2.Count)
						cPointsSideOut = cPointsSide1;
					else
						cPointsSideOut = cPointsSide2;
					if (cPointsSideOut.Count == 0)
						return false;
					double nDist1 = AnUtility.GetDistance2d(cP1.Position.X, cP1.Position.Y,
						cPointsSideOut[0].Position.X, cPointsSideOut[0].Position.Y);
					double nDist2 = AnUtility.GetDistance2d(cP1.Position.X, cP1.Position.Y,
						cPointsSideOut[cPointsSideOut.Count - 1].Position.X, cPointsSideOut[cPointsSideOut.Count - 1].Position.Y);
					// The side is reversed when its last point is nearer cP1 than its first point.
					if(nDist1 > nDist2)
					{
						List<AnGlobalPoint> cPointsSideOutinvert = new List<AnGlobalPoint>();
						for (int i = cPointsSideOut.Count - 1; i >= 0; i--)
						{
							cPointsSideOutinvert.Add(cPointsSideOut[i]);
						}
						cPointsSideOut = cPointsSideOutinvert;
					}
					return true;
				}				
			}
			return false;
		}
		/// <summary>
		/// Records a name in cDefinitivi so that ProcessAreaNameEx can continue from it.
		/// </summary>
		private void AddDefinitivo(char cChar1, char cChar2, char cChar3)
		{
			Class.AnDefinitivo cDefinitivoNew = new Class.AnDefinitivo(cChar1, cChar2, cChar3);
			cDefinitivi.Add(cDefinitivoNew);
		}
		/// <summary>
		/// Produces the next three-letter definitive name after the last one issued in this run.
		/// For example, AAA, then AAB up to AAZ, then ABA. When the last two letters are Z, the
		/// first letter advances and the rest reset: AZZ gives BAA.
		/// </summary>
		public string ProcessAreaNameEx()
		{
			// ElaboraProposta resets cDefinitivi, so each run starts again at AAA.
			if (cDefinitivi.Count <= 0)
            {
				AddDefinitivo('A', 'A', 'A');
				return "AAA";
			}
			Class.AnDefinitivo cLastDefinitivo = cDefinitivi[cDefinitivi.Count - 1];
			char cChar1 = cLastDefinitivo.Char1;
			char cChar2 = cLastDefinitivo.Char2;
			char cChar3 = cLastDefinitivo.Char3;
			if (cChar2 == 'Z' && cChar3 == 'Z')
            {
				cChar1++;
				cChar2 = 'A';
				cChar3 = 'A';
			}
			else if (cChar3 == 'Z')
            {
				cChar2++;
				cChar3 = 'A';
			}
            else
            {
				cChar3++;
            }
            AddDefinitivo(cChar1, cChar2,cChar3);
			return cChar1.ToString() + cChar2.ToString() + cChar3.ToString();
		}
		/// <summary>
		/// Finds the highest third letter among proposal area names that start with cChar1 and
		/// cChar2, and returns the name with the next third letter. Names that are empty, shorter
		/// than three characters, or contain "$" or "\" are ignored. For example, AAB and AAD with
		/// prefix A A give AAE. With no proposal areas at all it returns "AAA" whatever the
		/// arguments.
		/// </summary>
		public string ProcessAreaName(char cChar1, char cChar2)
        {
			List<AnGlobalArea> cAreeList;
			Program.EngineMng.GetPropostaParticelle(true, out cAreeList);
			if (cAreeList.Count == 0)
				return "AAA";
			// '@' is the character just before 'A', so when no name matches the increment gives
			// 'A'; prefix A B then yields "ABA".
			char cCharMax = '@';
			foreach (AnGlobalArea cArea in cAreeList)
			{
				if (cArea.Name.Length == 0) continue;
				if (cArea.Name.Contains("$")) continue;
				if (cArea.Name.Contains("\\")) continue;
				if (cArea.Name.Length >= 3)
				{
					if (cArea.Name[0] == cChar1 && cArea.Name[1] == cChar2)
					{
						if (cArea.Name[2] > cCharMax)
							cCharMax = cArea.Name[2];
					}
				}
				//Sfora, passa al nuvo livello
				if(cCharMax == 'Z')
				{
					// As soon as a 'Z' is seen, the middle letter advances and the search restarts
					// recursively for the new prefix.
					cChar2++;
					cCharMax = 'A';
					return this.ProcessAreaName(cChar1, cChar2);
				}
			}
			if(cCharMax == 'Z')
			{
				cChar2++;
				cCharMax = 'A';
			}
			else
            {
				cCharMax++;
            }
			return cChar1.ToString() + cChar2.ToString() + cCharMax.ToString();
		}
		/// <summary>
		/// When both names contain "$" or "\", the name comes from ProcessAreaName('A','A').
		/// Otherwise one letter is repeated three times: the first letter of csArea1, or 'A' if it
		/// contains "$", replaced by csArea2's first letter when that name has no "$" and the
		/// letter sorts lower. For example, "CXY" and "BQQ" give "BBB".
		/// </summary>
		public string ProcessAreaName(string csArea1, string csArea2)
		{
			if(csArea1.Contains("$") || csArea1.Contains("\\"))
            {
				if (csArea2.Contains("$") || csArea2.Contains("\\"))
				{
					return this.ProcessAreaName('A' ,'A');
				}
			}
			char cChar1 = 'A';
			if (!csArea1.Contains("$"))
				cChar1 = csArea1[0];
			if (!csArea2.Contains("$") && csArea2[0] < csArea1[0])
				cChar1 = csArea2[0];
			return cChar1.ToString() + cChar1.ToString() + cChar1.ToString();
        }
		/// <summary>
		/// Unions two proposal polygons through FrPolygon, rebuilds the result, and keeps as the
		/// merged area the largest output piece whose Type is not 9. It returns false when the
		/// union fails or the rebuild is judged unmerged. Depending on the inputs' Types 7 and 8,
		/// it then deletes one or both inputs and picks the Particella code used by the merged
		/// polygon and by the proposal polygons linked to it.
		/// </summary>
		public bool AccorpaAreeProposta(AnPolygon cArea1Obj, AnPolygon cArea2Obj)
        {
			FrPolygon cFrPolyGon1 = Melbelix.FrPolygonCreate(m_hEngine, cArea1Obj);
			FrPolygon cFrPolyGon2 = Melbelix.FrPolygonCreate(m_hEngine, cArea2Obj);
			if (cFrPolyGon1.Union(cFrPolyGon2) == false)
				return false;
			List<AnPolygon> cPolylinesOut = new List<AnPolygon>();
			Melbelix.FrPolygonBuild(m_hEngine, cArea1Obj.Particella, m_cSurvey, cFrPolyGon1, 3, cPolylinesOut);
			// Exactly two pieces, the first having an input's area under exact equality, are
			// treated as a failed merge, and both pieces are deleted from the survey.
			if (cPolylinesOut.Count == 2) 
            {
				cPolylinesOut[0].CalcAreaCatastale();
				if (cPolylinesOut[0].Area == cArea1Obj.Area || cPolylinesOut[0].Area == cArea2Obj.Area)
				{
					foreach (AnPolygon cPolygon in cPolylinesOut)
					{
						m_cSurvey.DeleteItem(cPolygon);
					}
					return false;
				}
			}

			// The first piece is the fallback, so it is chosen when every piece has Type 9.
			AnPolygon cPolylineOut = cPolylinesOut[0];
			double nMaxArea = -1;
			foreach (AnPolygon cPolyline in cPolylinesOut)
            {
				if (cPolyline.Type == 9)
					continue;
				double nArea = cPolyline.Area;
				if(nArea > nMaxArea)
                {
					cPolylineOut = cPolyline;
					nMaxArea = nArea;
				}				
			}

			// This PolygonPropostaBuild overload replaces cPolylineOut with its output.
			PolygonPropostaBuild(cPolylineOut, out cPolylineOut, out double nPerimeter);
			string sCodaMap = cArea1Obj.Particella;
			string sCodaToBeRemoved = cArea2Obj.Particella;
			// The second input's code is the default, and the branches below may override it.
			string sParticellaToBeUsed = cArea2Obj.Particella;

			cPolylineOut.ParticellaMadre = cArea1Obj.ParticellaMadre;
			cPolylineOut.Type = 6;
			cPolylineOut.CalcAreaCatastale();
			if (cArea1Obj.Type == 7 && cArea2Obj.Type == 7)
				cPolylineOut.Type = 7;

			//1^ canonica, 2^ derivata
			if (cArea1Obj.Type == 7 && cArea2Obj.Type != 7)
			{
				// When only the first input has Type 7, it stays as Type 8 and takes the other's
				// code in Particella and ParticellaMadrePrp, while the other input is cleared and
				// deleted. The mirrored branch below does the same for the second input.
				sParticellaToBeUsed = cArea2Obj.Particella;
				cArea1Obj.Type = 8;
				cArea1Obj.Particella = sParticellaToBeUsed;
				cArea1Obj.ParticellaMadrePrp = sParticellaToBeUsed;
				cArea2Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea2Obj);
			}
			//2^ canonica, 1^ derivata
			else if (cArea2Obj.Type == 7 && cArea1Obj.Type != 7)
			{
				sParticellaToBeUsed = cArea1Obj.Particella;
				cArea2Obj.Type = 8;
				cArea2Obj.Particella = sParticellaToBeUsed;
				cArea2Obj.ParticellaMadrePrp = sParticellaToBeUsed;
				cArea1Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea1Obj);
			}
			//Entrambe derivate con particella madre
			//per area maggiore 
			else if (cArea1Obj.Type == 8)
			{
				// The merged polygon becomes Type 8 with the first input's code, and both inputs
				// are deleted.
				sParticellaToBeUsed = cArea1Obj.Particella;
				cPolylineOut.Type = 8;
				cPolylineOut.ParticellaMadrePrp = sParticellaToBeUsed;
				cArea1Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea1Obj);
				cArea2Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea2Obj);
			}
			else if (cArea2Obj.Type == 8)
			{
				sParticellaToBeUsed = cArea2Obj.Particella;
				cPolylineOut.Type = 8;
				cPolylineOut.ParticellaMadrePrp = sParticellaToBeUsed;
				cArea1Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea1Obj);
				cArea2Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea2Obj);
			}
			//Altrimenti sono entrambe derivate senza particella madre
			//lascio quella maggiore 
			else
			{
				// This covers both inputs of Type 7, or neither of Type 7 or 8: both are deleted
				// and the merged polygon keeps the second input's code.
				cArea1Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea1Obj);
				cArea2Obj.Clear();
				Program.EngineMng.Survey.DeleteItem(cArea2Obj);
			}
			cPolylineOut.Particella = sParticellaToBeUsed;

			//Ricalcolo le codifiche delle aree canoniche
			List<AnObject> cItemList = new List<AnObject>();
			// Any Type 8 polygon whose ParticellaMadrePrp, or Type 9 polygon whose
			// ParticellaMadre, equals either input's code captured before the branches gets the
			// chosen code in Particella and ParticellaMadrePrp.
			m_cSurvey.GetProposta(cItemList);
			foreach (AnObject cItem in cItemList)
			{
				if (cItem is AnPolygon)
				{
					AnPolygon cArea = cItem as AnPolygon;
					if ((cArea.Type == 8 && (cArea.ParticellaMadrePrp == sCodaMap || cArea.ParticellaMadrePrp == sCodaToBeRemoved)) ||
						(cArea.Type == 9 && (cArea.ParticellaMadre == sCodaMap || cArea.ParticellaMadre == sCodaToBeRemoved)))
					{
						cArea.Particella = sParticellaToBeUsed;
						cArea.ParticellaMadrePrp = sParticellaToBeUsed;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Resolves both point names to coordinates through GetCoord. It returns true when any
		/// single contour segment contains both points according to AnUtility.IsPointInSegment.
		/// </summary>
		private bool IsSegmentInContourns(List<AnGlobalArea> cContorniList, string csPoint1, string csPoint2)
        {
			GetCoord(csPoint1, out double nX1, out double nY1, out double nZ1, out int nError);
			GetCoord(csPoint2, out double nX2, out double nY2, out double nZ2, out nError);
			AnPoint3d cPoint1 = new AnPoint3d(nX1, nY1, nZ1);
			AnPoint3d cPoint2 = new AnPoint3d(nX2, nY2, nZ2);
			foreach (AnGlobalArea cContorno in cContorniList)
			{
				List<AnGlobalPoint> cAnPolylineVertexList = cContorno.PolyPoints;
				for (int i = 1; i < cAnPolylineVertexList.Count; i++)
				{
					AnGlobalPoint cAnPolylineStartPoint = cAnPolylineVertexList[i - 1];
					AnGlobalPoint cAnPolylineEndPoint = cAnPolylineVertexList[i];
					if (AnUtility.IsPointInSegment(cPoint1, cAnPolylineStartPoint.Position, cAnPolylineEndPoint.Position) &&
						AnUtility.IsPointInSegment(cPoint2, cAnPolylineStartPoint.Position, cAnPolylineEndPoint.Position))
						return true;
				}
			}
			return false;
		}
		private int GetSideColor(List<AnGlobalArea> cContorniList, string csPoint1, string csPoint2)
        {
			// Strips "*" from both names, and the contours are then scanned in order with the
			// first match winning. For a segment joining the two names in either direction, it
			// reads the Colore of the segment's end vertex: 0 for "N", 1 otherwise. If csPoint1 is
			// empty after stripping, it reads a segment start vertex named csPoint2 instead.
			// Without a match it returns 0.
			csPoint1 = csPoint1.Replace("*", "");
			csPoint2 = csPoint2.Replace("*", "");
			foreach (AnGlobalArea cContorno in cContorniList)
			{
				//Lato solitario
				List<AnGlobalPoint> cAnPolylineVertexList = cContorno.PolyPoints;
				for (int i = 1; i < cAnPolylineVertexList.Count; i++)
				{
					AnGlobalPoint cAnPolylineStartPoint = cAnPolylineVertexList[i - 1];
					AnGlobalPoint cAnPolylineEndPoint = cAnPolylineVertexList[i];
					if (string.IsNullOrEmpty(csPoint1) && cAnPolylineStartPoint.Nome == csPoint2)
					{
						if (cAnPolylineStartPoint.Colore == "N")
							return 0;
						else
							return 1;
					}
					if ((cAnPolylineStartPoint.Nome == csPoint1 && cAnPolylineEndPoint.Nome == csPoint2) ||
						(cAnPolylineEndPoint.Nome == csPoint1 && cAnPolylineStartPoint.Nome == csPoint2))
					{
						if (cAnPolylineEndPoint.Colore == "N")
							return 0;
						else
							return 1;
					}

				}
			}
			return 0;
		}
		/// <summary>
		/// Returns false as soon as two consecutive vertices both have a Colore other than "N", so
		/// true means every side touches an "N" vertex. A polygon with fewer than two points
		/// returns true.
		/// </summary>
		private bool ISAllVertexBlack(AnPolygon cPoly)
		{
			List<AnGlobalPoint> cAnPolylineVertexList = GetPolygonPoints(cPoly);
			for (int i = 1; i < cAnPolylineVertexList.Count; i++)
			{
				AnGlobalPoint cPointStart = cAnPolylineVertexList[i - 1];
				AnGlobalPoint cPointEnd = cAnPolylineVertexList[i];
				if (cPointStart.Colore != "N" && cPointEnd.Colore != "N")
					return false;
			}
			return true;
		}
		/// <summary>
		/// Scans cPolyesOut from nIndexStart and returns the index of the first polygon with an
		/// Area of at most 0.5 that has a side joining csPoint1 and csPoint2 in either direction.
		/// </summary>
		private bool FindPolygonWithSide(int nIndexStart, List<AnPolygon> cPolyesOut, string csPoint1, string csPoint2,  
			List<AnGlobalPoint> cAdattaPoints, out int nIndexFind)
        {
			nIndexFind = -1; 
			for (int i = nIndexStart; i < cPolyesOut.Count; i++)
			{
				AnPolygon cPolyOut = cPolyesOut[i];
				if (cPolyOut.Area > 0.5) 
					continue;		
				List<AnGlobalPoint> cAnPolylineVertexList = GetPolygonPoints(cPolyOut);
				for (int j = 1; j < cAnPolylineVertexList.Count; j++)
				{
					AnGlobalPoint cPointStart = cAnPolylineVertexList[j - 1];
					AnGlobalPoint cPointEnd = cAnPolylineVertexList[j];
					//In caso di punti adattati stellato
					string csSegNomeStart = cPointStart.Nome; 
					string csSegNomeEnd = cPointEnd.Nome;
					// A vertex name containing "#" is compared as the adjusted point's name plus
					// "*" when GetAdattaPoint finds an adjusted point at its position, so callers
					// pass starred names for such points.
					if (csSegNomeStart.Contains("#") && this.GetAdattaPoint(cAdattaPoints,
						cPointStart.Position.X, cPointStart.Position.Y, out string sName))
						csSegNomeStart = sName + "*";
					if (csSegNomeEnd.Contains("#") && this.GetAdattaPoint(cAdattaPoints,
						cPointEnd.Position.X, cPointEnd.Position.Y, out sName))
						csSegNomeEnd = sName + "*";
					if ((csSegNomeStart == csPoint1 && csSegNomeEnd == csPoint2) ||
						(csSegNomeEnd == csPoint1 && csSegNomeStart == csPoint2))
					{
						nIndexFind = i; 
						return true; 
					}								
				}
			}
			return false; 
		}
        public void DrawAnPolygon(List<AnPoint3d> cPolyPoints)
		{
		}
        /// <summary>
        /// Turns one split piece into a proposal area. The piece is built with Type 7 if it has
        /// Type 3, otherwise Type 6, and afterwards the piece is deleted unless its Type is 2 or 3.
        /// On success, an AnData entry holding the counter, the rounded perimeter and a label point
        /// is added and cPrefix advances; a failed build leaves the counter unchanged.
        /// </summary>
        private void CreateAreaProposta(AnPolygon cPoly, string csAreaMadre, List<AnGlobalArea> cContorniList,
			List<AnGlobalPoint> cAdattaPoints, ref int cPrefix, ref List<AnData> cParticelleNew, bool bNomiDefinitivi = false)
        {
            // Pieces with an Area of 0.001 or less are deleted and skip the counter.
            if (cPoly.Area <= 0.001)
            {
                m_cSurvey.DeleteItem(cPoly);
                return;
            }
            // The name joins the mother parcel and the counter with "$", for example "123$2" for
            // mother "123" and counter 2.
            string csAreaName = csAreaMadre + "$" + cPrefix.ToString();
			List<AnGlobalPoint> cPolyPointsOut = GetPolygonPoints(cPoly);
			int nType = 6;
			if (cPoly.Type == 3)
				nType = 7;

			if (bNomiDefinitivi)
				csAreaName = ProcessAreaNameEx();
					
			bool bBuilt = PolygonPropostaBuild(csAreaName, csAreaMadre, cPolyPointsOut, nType, 
                cContorniList, cAdattaPoints, out AnPolygon cPolylineOut, out double nPerimeter);
			if (cPoly.Type != 2 && cPoly.Type != 3)
				m_cSurvey.DeleteItem(cPoly);
			if (!bBuilt)
				return;
			AnData cParticella = new AnData(cPrefix.ToString(), Math.Round(nPerimeter));
			// The label point defaults to GetBary and is replaced by the vertex centroid from
			// GetBaricentro when that centroid lies inside the polygon.
			cParticella.Value2 = cPolylineOut.GetBary();
			List<AnPoint3d> cPolyPoints3d = GetPolygonPoints3d(cPolylineOut);
			AnPoint3d cBary = AnUtility.GetBaricentro(cPolyPoints3d);
			if (AnUtility.IsPointInPolygon(cBary, cPolyPoints3d))
				cParticella.Value2 = new AnPoint2d(cBary.X, cBary.Y);
			cParticelleNew.Add(cParticella);
			cPrefix++;
		}
		/// <summary>
		/// Rebuilds every proposal area. It deletes the current proposal and loads extract
		/// polygons, contours, adjusted points, open dividing lines and closed ring polygons. Each
		/// extract polygon is split first by mother parcels and then by the dividing lines. The
		/// pieces are rebuilt, duplicates are dropped and the rest become proposal areas, whose
		/// data are saved per mother parcel. Everything runs under a document lock, and finally
		/// closes the progress bar even when an exception escapes.
		/// </summary>
		public void ElaboraProposta(bool bNomiDefinitivi)
		{
			Dialogs.AnProgressBar cProgressBar = null;
			try
			{
				using (Program.PromptMng.ActiveDocument.LockDocument())
				{
					DeleteProposta(false);
					//Carico l'estratto degli area
					List<AnPolygon> cEstrattoStralcioList;
					GetEstrattoStralcioAree(out cEstrattoStralcioList);
					//Carico i contorni
					List<AnGlobalArea> cContorniList;
					Program.EngineMng.GetContorni(out cContorniList);
					//Punti adattati
					List<AnGlobalPoint> cAdattaPoints;
					Program.Database.GetAdattaPoints(out cAdattaPoints);
					//Carico tutte le linee di divisione dalle aree proposta
					List<List<AnGlobalPoint>> cDividendiList;
					GetContDividenti(out cDividendiList, false);
					//I contorni rossi chiusi li aggiungo comunque alle linee di divisione
					List<AnPolygon> cContDividentiChiusi;
					GetContChiusiRossi(out cContDividentiChiusi);
					foreach (AnPolygon cContoDiv in cContDividentiChiusi)
					{
						GetContornoPoints(cContoDiv, out List<AnGlobalPoint> cDividendo);
						cDividendiList.Add(cDividendo);
					}

					string csActMsg = "Elaborazione Proposta " + cEstrattoStralcioList.Count.ToString() + " particelle";
					cProgressBar = new Dialogs.AnProgressBar(cEstrattoStralcioList.Count, "Elaborazione Proposta");
					Program.ShowModeless(cProgressBar);

					// Resetting cDefinitivi makes definitive names start at AAA and continue
					// across all extract polygons in this run.
					cDefinitivi = new List<Class.AnDefinitivo>();
					int nCounter = 0;
					foreach (AnPolygon cPolyProps in cEstrattoStralcioList)
					{
						string csAreaMadre = cPolyProps.Particella;						
						FrPolygon cFrPolyGonEs = Melbelix.FrPolygonCreate(m_hEngine, cPolyProps);
						//1^ Divido le particelle in funzione delle particelle madri (devono intersecarsi)
						PolygonSplit(ref cFrPolyGonEs, csAreaMadre);
						//2^ Divido le aree in funzione delle linee di divisione 
						PolygonSplit(ref cFrPolyGonEs, cDividendiList);
						//3^ Ricostruisco le aree derivate
						List<AnPolygon> cPolyesOut = new List<AnPolygon>();
						Melbelix.FrPolygonBuild(m_hEngine, "", m_cSurvey, cFrPolyGonEs, 3, cPolyesOut);
						List<AnData> cParticelleNew = new List<AnData>();
						// The counter restarts at 1 for each extract polygon, so "$" names are
						// unique only within one mother parcel.
						int nPrfix = 1;
						for (int i = 0; i < cPolyesOut.Count; i++)
						{
							AnPolygon cPoly = cPolyesOut[i];
							GetContornoPoints(cPoly, out List<AnPoint3d> cPoints);
							// A piece that matches a later piece is skipped, so the last of a set
							// of identical pieces is the one made into an area; skipped pieces of
							// Type 2 or 3 stay in the survey.
							if (ExistParticellaEqual(i, cPoly, cPoints, cPolyesOut))
							{
								if (cPoly.Type != 2 && cPoly.Type != 3)
									m_cSurvey.DeleteItem(cPoly);
								continue;
							}
							this.CreateAreaProposta(cPoly, csAreaMadre, cContorniList, 
								cAdattaPoints, ref nPrfix, ref cParticelleNew, bNomiDefinitivi);
						}
						// Stores the new data under the mother parcel after all of its pieces are
						// processed.
						Program.Database.SetParticelleProposta(csAreaMadre, cParticelleNew);
						
						nCounter++;
						csActMsg = "Elaborazione Proposta " + nCounter.ToString() + "/" + cEstrattoStralcioList.Count.ToString() + " particelle";
						cProgressBar.SetMessage(csActMsg);
						cProgressBar.SetValue(nCounter);
					}					
					// The proposal is drawn, its layer shown and the view regenerated only once,
					// after every extract polygon is done.
					Program.EngineMng.DrawProposta(false);
					Program.LayerMng.SetVisible(Properties.Settings.Default.LayerCATProposta, true);
					Program.PromptMng.Regen();
				}				
			}
            finally
            {				
				if(cProgressBar != null)
					cProgressBar.Close();
			}
		}
		/// <summary>
		/// Returns true when a later polygon has Area and Perimetro within 0.001 of cPoly's and
		/// AnUtility.IsPointsPolygonVertex accepts the two vertex lists. Only later items are
		/// compared, which is why the caller keeps the last of equal pieces.
		/// </summary>
		private bool ExistParticellaEqual(int index, AnPolygon cPoly, List<AnPoint3d> cPoints, List<AnPolygon> cPolyesOut)
		{
			for (int i = index + 1; i < cPolyesOut.Count; i++)
			{
				AnPolygon cPoly2 = cPolyesOut[i];
				if(Math.Abs(cPoly.Area - cPoly2.Area) <= 0.001)
				{
					if(Math.Abs(cPoly.Perimetro - cPoly2.Perimetro) <= 0.001)
					{
						GetContornoPoints(cPoly2, out List<AnPoint3d> cPoints2);
						if (AnUtility.IsPointsPolygonVertex(cPoints, cPoints2))
							return true;
					}
				}
			}
			return false;
		}
	}
}
