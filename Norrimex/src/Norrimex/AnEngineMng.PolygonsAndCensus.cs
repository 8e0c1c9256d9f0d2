/*
 * Builds proposal areas by cutting closed contour areas along the outlines of extract parcels and
 * their annexed areas, and names each new piece after the parent parcel found under its
 * barycenter. It also rebuilds a proposal polygon from raw coordinates, matching each vertex to a
 * booklet point or creating a new "#" point and giving each vertex a colour. The census model rows
 * are read from and written to three engine data streams, each through the sequence of set, load
 * or add, then reset or process. Further methods redraw everything, list the GPS and celerimetric
 * stations of the booklet and collect the station points without duplicates. All of them work on
 * the shared engine handle m_hEngine and the survey m_cSurvey.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Norrimex;
using DalneRex;
using System.Data;

namespace Norrimex
{
	#pragma warning disable 1591

	public partial class AnEngineMng
	{
        #region Mng Aree Proposta (Contorni)

		/// <summary>
		/// First gathers every dividing outline: the outline of each extract polygon plus the
		/// outlines of its POLY_ANNESSA sub-areas. Each closed contour area is then split by all of
		/// them. A resulting piece is either deleted as a duplicate of an existing proposal or
		/// turned into a new proposal of the parcel that contains the contour's barycenter.
		/// </summary>
		private void ElaboraAreeContorniChiusi(List<AnPolygon> cListObjsEstr, List<AnPolygon> cContAreeList, List<AnGlobalArea> cContorniList,
			List<AnGlobalPoint> cAdattaPoints)
		{
			List<AnGlobalArea> cPropAreaList;
			// Existing proposals are read once, before any are created here, and are used as the
			// reference for the duplicate test below.
			GetPropostaAree(out cPropAreaList, true);

			List<List<AnGlobalPoint>> cDividendiOrigList = new List<List<AnGlobalPoint>>(); 
			List<AnGlobalPoint> cDividendoPoints;
			foreach (AnPolygon cPolyBase in cListObjsEstr)
			{
				GetContornoPoints(cPolyBase, out cDividendoPoints);
				// The extract polygon's own outline is added before the name lookup, so it divides
				// even when no extract area matches its parcel name.
				cDividendiOrigList.Add(cDividendoPoints);

				AnGlobalArea cCurArea;
				if (!GetEstrattoAreaFromName(cPolyBase.Particella, out cCurArea))
				{
					// Without a matching extract area, the annexed sub-areas of this parcel cannot
					// be reached, so only the outer outline counts.
					continue;
				}

				foreach (AnGlobalArea cNSubArea in cCurArea.AreeAnnesse)
				{
					if (cNSubArea.AnPolygon.Type != (int)OBJ_POLY_TYPE.POLY_ANNESSA)
					{
						continue;
					}

					GetContornoPoints(cNSubArea.AnPolygon, out cDividendoPoints);
					cDividendiOrigList.Add(cDividendoPoints);
				}
			}

			//Costruzione area proposta secondo il contorno chiuso
			foreach (AnPolygon cPolyArea in cContAreeList)
			{
				List<AnData> cDatasetList = new List<AnData>();
				//Bug-957
				List<List<AnGlobalPoint>> cDividendiList = new List<List<AnGlobalPoint>>();
				// Each closed area gets its own copy of the outlines, so splitting one area cannot
				// alter the list used for the next one.
				cDividendiList.AddRange(cDividendiOrigList);

				//Splittaggio su altre eventuali aree compatibili
				List<AnPolygon> cAreasDividentiList = new List<AnPolygon>();
				// With bDeleteAreaPrinc false, the contour area stays in the survey. When no
				// outline divides it, the area itself comes back as the only piece.
				PolygonSplit(cPolyArea, cDividendiList, ref cAreasDividentiList, false);
				//Trovo l'area di appartenenza di questa proposta per la particella madre
				AnPolygon cParentArea;
				string csPartMadre = "";
				// When the barycenter lies in no extract polygon, csPartMadre stays empty and the
				// names are built as "$1", "$2" and so on.
				if (FindArea(new AnPoint3d(cPolyArea.GetBary().X, cPolyArea.GetBary().Y, 0), cListObjsEstr, out cParentArea))
				{
					csPartMadre = cParentArea.Particella;
				}

				foreach (AnPolygon cNewPoly in cAreasDividentiList)
				{
					bool bIsSamePoliYgonInPropArea = false;

                    //Bug 919 - controllo se la cNewPoly è già presente in PropArea
                    foreach (AnGlobalArea cNGlobArea in cPropAreaList)
					{
						// A piece counts as already proposed only when its Area is exactly equal
						// to the area of an existing proposal polygon.
						if (cNewPoly.Area == cNGlobArea.AnPolygon.Area)
						{
							bIsSamePoliYgonInPropArea = true;
                        }
					}

					if (bIsSamePoliYgonInPropArea)
					{
						// The duplicate piece was already added to the survey by the split, so it
						// is removed again instead of becoming a second proposal.
						m_cSurvey.DeleteItem(cNewPoly);
					}
					else
					{
						int nCharNext;
						// The returned name is discarded. Only the free counter is passed on by
						// reference to CreateAreaProposta, and it is looked up again for every
						// piece.
						GetAreaPropostaNextName(csPartMadre, out nCharNext);
						CreateAreaProposta(cNewPoly, csPartMadre, cContorniList, cAdattaPoints, ref nCharNext, ref cDatasetList, false);
					}
				}
			}
		}

		/// <summary>
		/// Divide strutture topologiche poligonali secondo le aree annesse dell'estratto;
		/// l'FrPolygon manipolato è modificabile esternamente (passaggio per referenza)
		/// </summary>
		private void PolygonSplit(ref FrPolygon cFrArea, string csEstrattoName)
		{
			AnGlobalArea cGlobArea;
			// If no extract area has this name, cFrArea is returned without changes.
			if (!GetEstrattoAreaFromName(csEstrattoName, out cGlobArea))
			{
				return;
			}

			foreach (AnGlobalArea cNGlobArea in cGlobArea.AreeAnnesse)
			{
				if (cNGlobArea.AnPolygon.Type == (int)OBJ_POLY_TYPE.POLY_ANNESSA)
				{
					// Only annexed areas of type POLY_ANNESSA divide. Other sub-areas are skipped.
					FrPolygon cFrDiv = Melbelix.FrPolygonCreateDiv(m_hEngine, cNGlobArea.AnPolygon);
					cFrArea.Divide(cFrDiv);
				}
			}
		}

		/// <summary>
		/// Funzione di divisione di strutture topologiche secondo contorni dati
		/// </summary>
		private void PolygonSplit(ref FrPolygon cFrArea, List<List<AnGlobalPoint>> cDividendiOrigList)
		{
			// An empty list leaves cFrArea unchanged.
			if (cDividendiOrigList.Count == 0)
			{
				return;
			}

			for (int nIndexAreaParticella = 0, nCountAreaParticella = cDividendiOrigList.Count; nIndexAreaParticella < nCountAreaParticella; nIndexAreaParticella++)
			{
				List<AnPoint3d> cAreeParticellaCoordList;
    			cAreeParticellaCoordList = AnUtility.GetPoints3dList(cDividendiOrigList[nIndexAreaParticella]);

				// Each outline becomes a divider built from its 3D coordinates and is applied in
				// list order. The divider is released right after use.
				FrPolygon cFrDiv = Melbelix.FrPolygonCreateDivByCoords(m_hEngine, cAreeParticellaCoordList);
				cFrArea.Divide(cFrDiv);
				cFrDiv.Release();
			}
		}

		/// <summary>
		/// Divide strutture topologiche poligonali secondo i contorni dati;
		/// restituisce se la divisione è riuscita
		/// </summary>
		private bool PolygonSplit(AnPolygon cArea, List<List<AnGlobalPoint>> cDividendiOrigList, ref List<AnPolygon> cPolyesOut, bool bDeleteAreaPrinc)
		{
			if (cDividendiOrigList.Count == 0)
			{
				// With no outlines, nothing is added to cPolyesOut, unlike the fall-through at the
				// end, which adds cArea.
				return false;
			}

			// The local copy lets used outlines be removed below without changing the caller's
			// list.
			List<List<AnGlobalPoint>> cDividendiList = new List<List<AnGlobalPoint>>();
			foreach (List<AnGlobalPoint> cDiv in cDividendiOrigList)
			{
				cDividendiList.Add(cDiv);
			}
            //Bug 539046
			int nCountAreaParticella = cDividendiList.Count;
			// nCountAreaParticella is kept as a separate counter so that it can shrink together
			// with the list when an outline is removed.
			for (int nIndexAreaParticella = 0; nIndexAreaParticella < nCountAreaParticella; nIndexAreaParticella++)
			{
				List<AnGlobalPoint> cDivPoints = cDividendiList[nIndexAreaParticella];

				List<AnPoint3d> cAreeParticellaCoordList = AnUtility.GetPoints3dList(cDivPoints);

				// verifica di compatibilita' tra area di proposta e area di particella
				if (!cArea.IsDividente(cAreeParticellaCoordList, 1.0))
				{
					// An outline whose first and last point names are equal (for example A, B, C,
					// A) is a closed ring. Only such rings are checked as possible fills.
					if (cDivPoints.Count > 1 && cDivPoints[0].Nome == cDivPoints[cDivPoints.Count - 1].Nome)
					{
						// WARNING: per poter discernere se un'area chiusa e' un vuoto o un riempimento occorre verificare se la zona entro i limiti delle coordinate
						// in input e' contenuta all'interno o all'esterno dell'area (in questo caso inclusa all'interno)
						List<AnPoint3d> cPolyCoordinates = GetPolygonPoints3d(cArea);
						// The ring becomes a POLY_RIEMPIMENTO polygon only when its barycenter
						// lies inside the area. A ring outside the area is ignored.
						if (AnUtility.IsPointInPolygon(AnUtility.GetBaricentro(cAreeParticellaCoordList), cPolyCoordinates))
						{
							AnPolygon cNewPoly = m_cSurvey.AddPolygon("", (int)(OBJ_POLY_TYPE.POLY_RIEMPIMENTO));
							foreach (AnGlobalPoint cGPoint in cDivPoints)
							{
								cNewPoly.AddVertex(cGPoint.Nome, (int)(OBJ_VERT_MODE.OBJVERTMODE_RILEVATO), (int)(OBJ_VERT_KIND.OBJVERTKIND_NORMALE));
							}

							cPolyesOut.Add(cNewPoly);
						}
					}
				}
				else
				{
					// Split Polygons
					FrPolygon cFrDiv = Melbelix.FrPolygonCreateDivByCoords(m_hEngine, cAreeParticellaCoordList);
					FrPolygon cFrPoly = Melbelix.FrPolygonCreate(m_hEngine, cArea);
					bool bUnione = cFrPoly.Divide(cFrDiv);
                    // The dividing outline is removed, and both the counter and the index step
                    // back, so the next iteration reads the element that moved into this slot.
                    // Each recursive call therefore receives one outline fewer, which bounds the
                    // depth of the recursion.
                    cDividendiList.Remove(cDivPoints);
					nCountAreaParticella--;
                    nIndexAreaParticella--;

					if (bUnione)
					{
						List<AnPolygon> cPolyOut = new List<AnPolygon>();
						// The pieces are built as POLY_SUPERF polygons of the same parcel, and
						// their names are then cleared.
						Melbelix.FrPolygonBuild(m_hEngine, cArea.Particella, m_cSurvey, cFrPoly, (int)(OBJ_POLY_TYPE.POLY_SUPERF), cPolyOut);
						foreach (AnPolygon cAreaDividente in cPolyOut)
						{
							cAreaDividente.Name = "";

							//Pulizia ulteriore con le restanti dividende Bug-957
							List<AnPolygon> cPolyOutTmp = new List<AnPolygon>();
							bool bOk;
							// Each piece is split again by the outlines that are left. If a
							// further split happens, that call deletes the intermediate piece when
							// its type is 0 and returns the finer pieces instead.
							bOk = PolygonSplit(cAreaDividente, cDividendiList, ref cPolyOutTmp, true);
							if(bOk)
							{
								cPolyesOut.AddRange(cPolyOutTmp);
							}
							else
							{
								cPolyesOut.Add(cAreaDividente);
							}
						}

						cFrDiv.Release();
						cFrPoly.Release();

						// The source area is deleted only when its type is 0 and the caller asked
						// for it. The top-level call passes false.
						if ((cArea.Type == 0) && bDeleteAreaPrinc)
						{
							m_cSurvey.DeleteItem(cArea);
						}
						// The method returns after the first division that succeeds. The remaining
						// outlines are applied to the pieces by the recursion, not to cArea.
						return true;
					}
				}
			}

			// No outline divided the area, so it goes out unchanged after any fill polygons, and
			// false reports that no division took place.
			cPolyesOut.Add(cArea);
			return false;
		}

		/// <summary>
		/// Merges the polygons of cPolyesOut that share a side whose two ends are "*" points and
		/// whose side colour in the contours is 0. The merged polygon replaces the current entry,
		/// and its partner is deleted from the survey and removed from the list.
		/// </summary>
		private void UnionPolygonWithCommonSide(List<AnGlobalPoint> cAdattaPoints, List<AnGlobalArea> cContorniList, ref List<AnPolygon> cPolyesOut)
		{
			//Unione con spigolo in comune
			for (int nCount = 0; nCount < cPolyesOut.Count; nCount++)
			{
				AnPolygon cNewPoly = cPolyesOut[nCount];
				List<AnGlobalPoint> cPoints = GetPolygonPoints(cNewPoly);

				for (int k = 1; k < cPoints.Count; k++)
				{
					AnGlobalPoint cP0 = cPoints[k - 1];
					AnGlobalPoint cP1 = cPoints[k];

					string p0nome = cP0.Nome;
					string p1nome = cP1.Nome;

					string csAdattaName;
					// A "#" point lying within 0.01 of an adapt point is compared under that adapt
					// point's name with "*" appended, so it can match sides named that way.
					if (p0nome.Contains("#") && GetAdattaPoint(cAdattaPoints, cP0.Position.X, cP0.Position.Y, out csAdattaName))
					{
						p0nome = csAdattaName + "*";
					}
					if (p1nome.Contains("#") && GetAdattaPoint(cAdattaPoints, cP1.Position.X, cP1.Position.Y, out csAdattaName))
					{
						p1nome = csAdattaName + "*";
					}

					if (p0nome.Contains("*") && p1nome.Contains("*") && GetSideColor(cContorniList, p0nome, p1nome) == 0)
					{
						int iPolyUnion;
						// The search starts at nCount + 1, so only later polygons are candidates.
						// Pairs with earlier polygons were already checked when those polygons
						// were scanned.
						if (FindPolygonWithSide(nCount + 1, cPolyesOut, p0nome, p1nome, cAdattaPoints, out iPolyUnion))
						{
							AnPolygon cPolyUnion = cPolyesOut[iPolyUnion];
							FrPolygon cNewPolyForUnion = Melbelix.FrPolygonCreate(m_hEngine, cNewPoly);
							FrPolygon cPolyForUnion = Melbelix.FrPolygonCreate(m_hEngine, cPolyUnion);
							if (cNewPolyForUnion.Union(cPolyForUnion))
							{
								List<AnPolygon> cPolyOut = new List<AnPolygon>();
								Melbelix.FrPolygonBuild(m_hEngine, cNewPoly.Particella, m_cSurvey, cNewPolyForUnion, (int)(OBJ_POLY_TYPE.POLY_SUPERF), cPolyOut);

								m_cSurvey.DeleteItem(cNewPoly);
								m_cSurvey.DeleteItem(cPolyUnion);
								// The partner always has a higher index than nCount, so removing
								// it leaves the entry at nCount in place.
								cPolyesOut.Remove(cPolyUnion);
								// Only the first built polygon is kept as the result of the union.
								cPolyesOut[nCount] = cPolyOut[0];
								cNewPoly = cPolyOut[0];
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Wrapper that loads the contours and adapt points and rebuilds the proposal from cPoly's
		/// vertices. On success, the original is cleared and deleted. Otherwise cNewPoly is the
		/// original polygon.
		/// </summary>
		internal void PolygonPropostaBuild(AnPolygon cPoly, out AnPolygon cNewPoly, out double dArea)
		{
			List<AnGlobalArea> cContorniList;
			Program.EngineMng.GetContorni(out cContorniList);
			
			List<AnGlobalPoint> cAdattaPoints;
			Program.Database.GetAdattaPoints(out cAdattaPoints);
			
			List<AnGlobalPoint> cPolyPoints = GetPolygonPoints(cPoly);
			if (PolygonPropostaBuild(cPoly.Particella, cPoly.ParticellaMadre, cPolyPoints, cPoly.Type, cContorniList, cAdattaPoints, out cNewPoly, out dArea))
			{
				//Elimino l'AnPolygon di partenza
				cPoly.Clear();
				Program.EngineMng.Survey.DeleteItem(cPoly);
			}
			else
			{
				cNewPoly = cPoly;
			}
		}

        /// <summary>
        /// Metodo di creazione area Proposta
        /// </summary>
		internal bool PolygonPropostaBuild(string csPartName, string csPartMadre, List<AnGlobalPoint> cPolyPoints, int nType, 
			List<AnGlobalArea> cContorniList, List<AnGlobalPoint> cAdattaPoints, out AnPolygon cNewPoly, out double dArea)
		{
			// The outputs are set first, so a null point list returns false with a null polygon
			// and an area of zero.
			dArea = 0.0;
			cNewPoly = null;

			if (cPolyPoints == null)
			{
				return false;
			}

			//Creo nuova area della Proposta					
			cNewPoly = m_cSurvey.AddPolygon("", (int)OBJ_POLY_TYPE.POLY_SUPERF);
			cNewPoly.Particella = csPartName;
			cNewPoly.ParticellaMadre = csPartMadre;
			cNewPoly.Type = nType;

			// p0mode holds the marker class ("*", "#" or "%") of the previous vertex, and p1nome
			// holds its name. Together they decide the colour of the side that ends at the current
			// vertex: "N" for not surveyed, "R" for surveyed.
			string p0mode = "";
			string p1nome = "";
			int iCount = cPolyPoints.Count;
			AnPoint2d pfirst = new AnPoint2d();
			List<AnGlobalPoint> cContPoints = new List<AnGlobalPoint>();

			// The loop runs one extra step that repeats the first coordinate. With 4 points it
			// takes 5 steps, so the side that closes the ring is also classified.
			for (int k = 0; k < iCount + 1; k++)
			{
				AnPoint2d cSegment = new AnPoint2d();
				if (k < iCount)
				{
					cSegment = new AnPoint2d(cPolyPoints[k].Position.X, cPolyPoints[k].Position.Y);
				}
				else
				{
					cSegment.X = pfirst.X;
					cSegment.Y = pfirst.Y;
				}
				if (k == 0)
				{
					pfirst.X = cSegment.X;
					pfirst.Y = cSegment.Y;					
				}
				//Ricerca del nome punto in libretto in base alle coordinate
				string p0nome;
				AnPoint2d p0 = new AnPoint2d();
				// The coordinate is matched to a booklet point within 0.01. If no point is found,
				// a new "#" point is created in the else branch.
				if (Melbelix.GetPointNear(m_hEngine, cSegment, 0.01, out p0nome, p0)) //Il punto è in libretto
				{
					string csP1Name;
					if (p0nome.Contains("#") && GetAdattaPoint(cAdattaPoints, cSegment.X, cSegment.Y, out csP1Name))
					{
						p0nome = csP1Name;
					}
					
					// The count is 0 only for a plain name that contains none of the markers "#",
					// "*" or "%".
					int iNondefinito = ((p0nome.Contains("#") ? 1 : 0) + (p0nome.Contains("*") ? 1 : 0)					
						+ (p0nome.Contains("%") ? 1 : 0));

					// A plain name is stored with "*" appended. Its colour is "N" after a "%"
					// vertex and "R" after a "#" vertex. Otherwise it follows the side colour from
					// the previous name, where 0 gives "N".
					if (iNondefinito == 0)
					{
						if (p0mode == "%")
						{
							cContPoints.Add(new AnGlobalPoint(p0nome + "*", "", "N", "C"));
						}
						else if (p0mode == "#")
						{
							cContPoints.Add(new AnGlobalPoint(p0nome + "*", "", "R", "C"));
						}
						else
						{
							if (GetSideColor(cContorniList, p1nome, p0nome) == 0) 
							{
								cContPoints.Add(new AnGlobalPoint(p0nome + "*", "", "N", "C"));
							}
							else
							{
								cContPoints.Add(new AnGlobalPoint(p0nome + "*", "", "R", "C"));
							}
						}

						//Aggiorna coordinate punti
						Melbelix.CoordDicSet(m_hEngine, (int)OBJ_POINT_KIND.a_POLYPOINT, p0nome + "*", cSegment.X, cSegment.Y, 0.0, false);
						p0mode = "*";
					}
					else if (p0nome.Contains("#") && p0mode == "*")
					{
						cContPoints.Add(new AnGlobalPoint(p0nome, "", "R", "C"));
						p0mode = "#";
					}
					else if (p0nome.Contains("#") && p0mode == "#")
					{
						if (IsSegmentInContourns(cContorniList, p0nome, p1nome))
						{
							cContPoints.Add(new AnGlobalPoint(p0nome, "", "R", "C"));
						}
						else
						{
							cContPoints.Add(new AnGlobalPoint(p0nome, "", "N", "C"));
						}
						p0mode = "#";
					}
					else if (p0nome.Contains("#"))
					{
						cContPoints.Add(new AnGlobalPoint(p0nome, "", "N", "C"));
						p0mode = "#";
					}
					else if (p0nome.Contains("%"))
					{
						cContPoints.Add(new AnGlobalPoint(p0nome, "", "N", "C"));
						p0mode = "%";
					}
					else if (p0nome.Contains("*") && p0mode == "%")
					{
						cContPoints.Add(new AnGlobalPoint(p0nome, "", "N", "C"));
						p0mode = "*";
					}
					else if (p0nome.Contains("*"))
					{
						if (GetSideColor(cContorniList, p1nome, p0nome) == 0)
						{
							cContPoints.Add(new AnGlobalPoint(p0nome, "", "N", "C"));
						}
						else
						{
							cContPoints.Add(new AnGlobalPoint(p0nome, "", "R", "C"));
						}
						p0mode = "*";
					}
					p1nome = p0nome;

				}
				else //Il punto non è in libretto e lo aggiungo
				{
					string csP0Name;
					// The new point gets the next free name from the "1000" / "#" sequence and is
					// stored at this coordinate. Its side is "R" only when the previous vertex was
					// a "*" point.
					Melbelix.GetNextName(m_hEngine, "1000", "#", out csP0Name);
					Melbelix.CoordDicSet(m_hEngine, (int)OBJ_POINT_KIND.a_POLYPOINT, csP0Name, cSegment.X, cSegment.Y, 0.0, false);
					if (p0mode == "*")
					{
						cContPoints.Add(new AnGlobalPoint(csP0Name, "", "R", "C"));
						p0mode = "#";
					}
					else
					{
						cContPoints.Add(new AnGlobalPoint(csP0Name, "", "N", "C"));
						p0mode = "#";
					}
					p1nome = csP0Name;
				}
			}

			// Rimozione punti consecutivi ripetuti (punti di intersezione gia presenti a monte)
			for (int nOuterCount = 0; nOuterCount < cContPoints.Count; nOuterCount++)
			{
				AnGlobalPoint cGlobPoint1 = cContPoints[nOuterCount];
				for (int nInnerCount = nOuterCount + 1; nInnerCount < cContPoints.Count; nInnerCount++)
				{
					// The pair made of the first and last entries is skipped, so the repeated
					// closing point is kept.
					if (nOuterCount == 0 && (nInnerCount == cContPoints.Count - 1))
					{
						continue;
					}

					AnGlobalPoint cGlobPoint2 = cContPoints[nInnerCount];

					if (cGlobPoint1.Nome != cGlobPoint2.Nome)
					{
						// The inner scan stops at the first different name, so only directly
						// adjacent repeats are removed.
						break;
					}

					cContPoints.Remove(cGlobPoint2);
					nInnerCount--;
				}
			}
			//Bug-958 Gestione chiusura poligonale con punti ripetuti
			if(cContPoints.Count > 1)
			{
				// When the first two entries differ in colour, the first entry takes the colour of
				// the second.
				if(cContPoints[0].Colore != cContPoints[1].Colore)
				{
					AnGlobalPoint cGlobP0 = cContPoints[0];
					AnGlobalPoint cGlobP1 = cContPoints[1];
					cGlobP0.Colore = cGlobP1.Colore;
					// The entry is read, changed and written back, because the list indexer
					// returns a copy if AnGlobalPoint is a struct.
					cContPoints[0] = cGlobP0;
				}
			}

			//Generazione polygon per ogni area proposta
			foreach (AnGlobalPoint cGlobPoint in cContPoints)
			{
				// Colour "N" becomes a non-surveyed vertex. Any other colour becomes a surveyed
				// vertex.
				if (cGlobPoint.Colore == "N")
				{
					cNewPoly.AddVertex(cGlobPoint.Nome, (int)OBJ_VERT_MODE.OBJVERTMODE_NONRILEVATO, (int)OBJ_VERT_KIND.OBJVERTKIND_NORMALE);
				}
				else
				{
					cNewPoly.AddVertex(cGlobPoint.Nome, (int)OBJ_VERT_MODE.OBJVERTMODE_RILEVATO, (int)OBJ_VERT_KIND.OBJVERTKIND_NORMALE);
				}
			}

			// The result is true whenever a point list was given. The area comes from
			// CalcAreaCatastale on the finished polygon.
			dArea = cNewPoly.CalcAreaCatastale();
			
			return true;
		}

		/// <summary>
		/// Returns the first adapt point whose X and Y each differ by at most 0.01, which is a
		/// square window rather than a circle. On a miss, the name is empty and the result is
		/// false.
		/// </summary>
		private bool GetAdattaPoint(List<AnGlobalPoint> cAdattaPoints, double cP1X, double cP1Y, out string csP1Name)
		{
			csP1Name = "";
			foreach (AnGlobalPoint cAdattaPoint in cAdattaPoints)
			{
				if (Math.Abs(cAdattaPoint.Position.X - cP1X) <= 0.01 &&
					Math.Abs(cAdattaPoint.Position.Y - cP1Y) <= 0.01)
				{
					csP1Name = cAdattaPoint.Nome;
					return true;
				}
			}
			return false;
		}

		private string GetAreaPropostaNextName(string csParticellaMadre)
		{
			int nchar;
			return GetAreaPropostaNextName(csParticellaMadre, out nchar);
		}

		/// <summary>
		/// Crea il successivo nome identificativo di area PROPOSTA
		/// </summary>
		private string GetAreaPropostaNextName(string csParticellaMadre, out int cChar)
		{
			List<AnGlobalArea> cPropAreaList;
			GetPropostaAree(out cPropAreaList, true);

			// The counter starts at 1 and grows until the name is not taken. If "12$1" and "12$2"
			// already exist, the result is "12$3" with cChar set to 3.
			cChar = 1;

			Boolean bFound;
			while (true)
			{
				string csName = csParticellaMadre + "$" + cChar;
				bFound = false;
				foreach (AnGlobalArea cStrat in cPropAreaList)
				{
					if (cStrat.Name == csName)
					{
						bFound = true;
						break;
					}
				}
				if (!bFound)
				{
					return csName;
				}
				cChar++;
			}
		}

		#endregion

		#region Mng Modello Censuario

		/// <summary>
		/// Produce una struttura dati di modello decisionale per la customizzazione del modello censuario
		/// </summary>
		internal bool GenerateModelloCensuario(AnData cTipologiaSel, List<AnGlobalArea> cAreeEstrattoList, List<AnGlobalArea> cAreePropList, 
            List<AnData> cModelsList, Hashtable cSchemaList,
			out ObservableCollection<AnModCensRow> cFrazionamentoRows, out ObservableCollection<AnModCensRow> cMappaleRows, out ObservableCollection<AnModCensRow> cAusiliarioRows)
		{
			cModelsList = new List<AnData>();
			cFrazionamentoRows = new ObservableCollection<AnModCensRow>();
			cMappaleRows = new ObservableCollection<AnModCensRow>();
			cAusiliarioRows = new ObservableCollection<AnModCensRow>();
			
			AnRiga9 cRiga9;
			Program.EngineMng.GetRiga9(out cRiga9);

			// Without a TipoAgg on riga 9, the method returns false with the three collections
			// left empty.
			if (String.IsNullOrEmpty(cRiga9.TipoAgg))
			{
				//Non esiste modello decisionale corretto
				return false;
			}

			// The schema is looked up by model kind. A missing key or a value of another type
			// gives null through "as".
			List<AnModCensOp> cFrazionamentoOp = cSchemaList[CENSUARIO_PREGEO.FRAZIONAMENTO] as List<AnModCensOp>;
			List<AnModCensOp> cMappaleOp = cSchemaList[CENSUARIO_PREGEO.MAPPALE] as List<AnModCensOp>;
			List<AnModCensOp> cAusiliarioOp = cSchemaList[CENSUARIO_PREGEO.AUSILIARIO] as List<AnModCensOp>;

			bool bErr;
			// The three kinds are generated in a fixed order and share cAreePropList by reference,
			// so later kinds see any change made by earlier ones. The first false result stops the
			// sequence and is returned.
			bErr = AnPregeoMng.GenerateModelloCensuario(cTipologiaSel, CENSUARIO_PREGEO.FRAZIONAMENTO, cAreeEstrattoList, ref cAreePropList, 
				cFrazionamentoOp, out cFrazionamentoRows);
			if (!bErr)
			{
				return bErr;
			}

			bErr = AnPregeoMng.GenerateModelloCensuario(cTipologiaSel, CENSUARIO_PREGEO.MAPPALE, cAreeEstrattoList, ref cAreePropList,
				cMappaleOp, out cMappaleRows);
			if (!bErr)
			{
				return bErr;
			}

			bErr = AnPregeoMng.GenerateModelloCensuario(cTipologiaSel, CENSUARIO_PREGEO.AUSILIARIO, cAreeEstrattoList, ref cAreePropList,
				cAusiliarioOp, out cAusiliarioRows);
			if (!bErr)
			{
				return bErr;
			}

			return true;
		}

		internal bool LoadModelloCensuario(out List<AnData> cModelsList, out ObservableCollection<AnModCensRow> cFrazionamentoRows,
            out ObservableCollection<AnModCensRow> cMappaleRows, out ObservableCollection<AnModCensRow> cAusiliarioRows)
		{
			cModelsList = new List<AnData>();
			Int32 nCount = 0;

			cFrazionamentoRows = new ObservableCollection<AnModCensRow>();
			// Each stream is selected, loaded, read and then reset before the next one is
			// selected.
			Melbelix.DataStreamSet(m_hEngine, (int)OBJ_DATASTREAM.DATA_DIF_FRAZIONAMENTO);
			Int32 nCountDif = Melbelix.DataStreamLoad(m_hEngine);
			
			if (nCountDif != 0)
			{
				// A model entry is added only when its stream holds data.
				cModelsList.Add(new AnData(CENSUARIO_PREGEO.FRAZIONAMENTO, CENSUARIO_PREGEO.FRAZIONAMENTO));
			}
			nCount += nCountDif;
			string csCod02 = "";
			// Reading starts at index 1. Index 0 is where SaveModelloCensuario writes its count
			// header.
			for (int i = 1; i < nCountDif; i++)
			{
				string csDif;
				Melbelix.DataStreamGet(i, out csDif);

				AnModCensRow cModCensRow = new AnModCensRow();
				// csCod02 is passed by reference from row to row within a stream and is cleared
				// before each new stream. A row is kept only when SetRowValues accepts it.
				if (cModCensRow.SetRowValues(ref csCod02, csDif))
				{
					cFrazionamentoRows.Add(cModCensRow);
				}
			}
			Melbelix.DataStreamReset();

			cMappaleRows = new ObservableCollection<AnModCensRow>();
			Melbelix.DataStreamSet(m_hEngine, (int)OBJ_DATASTREAM.DATA_DIFF);
			nCountDif = Melbelix.DataStreamLoad(m_hEngine);
			if (nCountDif != 0)
			{
				cModelsList.Add(new AnData(CENSUARIO_PREGEO.MAPPALE, CENSUARIO_PREGEO.MAPPALE));
			}
			nCount += nCountDif;
			csCod02 = "";
			for (int i = 1; i < nCountDif; i++)
			{
				string csDif;
				Melbelix.DataStreamGet(i, out csDif);

				AnModCensRow cModCensRow = new AnModCensRow();
				if (cModCensRow.SetRowValues(ref csCod02, csDif))
				{
					cMappaleRows.Add(cModCensRow);
				}
			}
			Melbelix.DataStreamReset();

			cAusiliarioRows = new ObservableCollection<AnModCensRow>();
			Melbelix.DataStreamSet(m_hEngine, (int)OBJ_DATASTREAM.DATA_DIFFAUS);
			nCountDif = Melbelix.DataStreamLoad(m_hEngine);
			if (nCountDif != 0)
			{
				cModelsList.Add(new AnData(CENSUARIO_PREGEO.AUSILIARIO, CENSUARIO_PREGEO.AUSILIARIO));
			}
			csCod02 = "";
			for (int i = 1; i < nCountDif; i++)
			{
				string csDif;
				Melbelix.DataStreamGet(i, out csDif);

				AnModCensRow cModCensRow = new AnModCensRow();
				if (cModCensRow.SetRowValues(ref csCod02, csDif))
				{
					cAusiliarioRows.Add(cModCensRow);
				}
			}
			Melbelix.DataStreamReset();

			// nCount adds up the Frazionamento and Mappale stream counts, and false is returned
			// when their sum is 0.
			if (nCount == 0)
			{
				return false;
			}
			return true;
		}

		internal void SaveModelloCensuario(List<AnData> cModelsList, ObservableCollection<AnModCensRow> cFrazionamentoRows,
			ObservableCollection<AnModCensRow> cMappaleRows, ObservableCollection<AnModCensRow> cAusiliarioRows)
		{
			// Only models listed in cModelsList are written, and only when they have rows. For
			// each one, a header line with the row count is written, then each row, and then the
			// stream is processed.
			foreach (AnData cMod in cModelsList)
			{
				string csCode00;
				if (cMod.Name == CENSUARIO_PREGEO.MAPPALE)
				{
					if (cMappaleRows.Count != 0)
					{
						csCode00 = cMappaleRows.Count.ToString();
						// The count is padded to three digits: 7 becomes "007", 42 becomes "042"
						// and 150 stays "150". Counts above 999 keep all their digits.
						if (cMappaleRows.Count <= 9)
						{
							csCode00 = "00" + csCode00;
						}
						else if (cMappaleRows.Count <= 99)
						{
							csCode00 = "0" + csCode00;
						}						
						Melbelix.DataStreamSet(m_hEngine, (int)OBJ_DATASTREAM.DATA_DIFF);

						Melbelix.DataStreamAdd("6|3SPC |" + csCode00 + "|                                                         |");

						foreach (AnModCensRow cRow in cMappaleRows)
						{
							Melbelix.DataStreamAdd(cRow.ToString());
						}
						Melbelix.DataStreamProcess(m_hEngine);
					}
				}
				else if (cMod.Name == CENSUARIO_PREGEO.FRAZIONAMENTO)
				{
					if (cFrazionamentoRows.Count != 0)
					{
						csCode00 = cFrazionamentoRows.Count.ToString();
						if (cFrazionamentoRows.Count <= 9)
						{
							csCode00 = "00" + csCode00;
						}
						else if (cFrazionamentoRows.Count <= 99)
						{
							csCode00 = "0" + csCode00;
						}
						Melbelix.DataStreamSet(m_hEngine, (int)OBJ_DATASTREAM.DATA_DIF_FRAZIONAMENTO);

						Melbelix.DataStreamAdd("6|51FTP|" + csCode00 + "|                                                         |");

						foreach (AnModCensRow cRow in cFrazionamentoRows)
						{
							Melbelix.DataStreamAdd(cRow.ToString());
						}
						Melbelix.DataStreamProcess(m_hEngine);
					}
				}
				else if (cMod.Name == CENSUARIO_PREGEO.AUSILIARIO)
				{
					if (cAusiliarioRows.Count != 0)
					{
						csCode00 = cAusiliarioRows.Count.ToString();
						if (cAusiliarioRows.Count <= 9)
						{
							csCode00 = "00" + csCode00;
						}
						else if (cAusiliarioRows.Count <= 99)
						{
							csCode00 = "0" + csCode00;
						}
						Melbelix.DataStreamSet(m_hEngine, (int)OBJ_DATASTREAM.DATA_DIFFAUS);

						Melbelix.DataStreamAdd("6|M31F1|" + csCode00 + "|                                                         |");

						foreach (AnModCensRow cRow in cAusiliarioRows)
						{
							Melbelix.DataStreamAdd(cRow.ToString());
						}
						Melbelix.DataStreamProcess(m_hEngine);
					}
				}
			}
		}

        #endregion
    }

    #region Mng Engine: Engine Modifica e Draw
    public partial class AnEngineMng
	{
		#region Draw e Modifica Engine

		/// <summary>
		/// Produce una rappresentazione grafica di tutti gli oggetti in memoria
		/// </summary>
		public void DrawObjects(bool bProcess, bool bZoomExtents, bool bIsCheckError = true)
		{
			//Disegna il libretto
			DrawLibretto(bProcess, false, bIsCheckError);

			//Disegna Estratto e Area di Proposta
			DrawEstratto(false);
			DrawProposta(false);

			// Regen runs once, after the booklet, the extract and the proposal have all been
			// drawn.
			Program.PromptMng.Regen();

			if (bZoomExtents)
			{
				Program.PromptMng.ZoomExtents();
			}
		}
		#endregion
	
		#region Stazioni, Visure e punti PolyData

		/// <summary>
		/// Produce un elenco delle stazioni GPS presenti nel libretto
		/// </summary>
		public void GetLibrettoGPS(out List<AnGlobalStationGPS> cStationsList)
		{
			// The list stays empty when the booklet cannot be read or holds no GPS station.
			cStationsList = new List<AnGlobalStationGPS>();

			//Lettura del libretto
			List<AnObject> cLibretto;
			if (!GetLibretto(out cLibretto))
			{
				return;
			}
			foreach (AnObject cCurObj in cLibretto)
			{
				if (cCurObj is AnStationGPS)
				{
					AnStationGPS cCurObjSt = (cCurObj as AnStationGPS);
					string csStNome, csStRemark;
					double dStH, dStX, dStY, dStZ;

					//Ottiene gli attributi di stazione
					cCurObjSt.GetData(out csStNome, out csStRemark, out dStX, out dStY, out dStZ, out dStH);

					// ottiene i punti di stazione
					ObservableCollection<AnGlobalStationGPS> cLatiList;
					Program.EngineMng.GetStationGpsPoints(cCurObjSt, out cLatiList);

					//Gestione informazioni GPS aggiuntive secondo riga 6
					AnGlobalStationGPS cStation = new AnGlobalStationGPS(csStNome, csStRemark, dStH, dStX, dStY, dStZ, cLatiList);
					// A reference to the source booklet station is kept next to the copied data.
					cStation.AnPointGps = cCurObjSt;
					string csCod05, csCod80, csModFix, csMsl, csPDOP;
					// The secondary GPS fields are read separately and attached as riga 6 data.
					cCurObjSt.GetDataR2(out csCod05, out csCod80, out csModFix, out csMsl, out csPDOP);
					cStation.SetRiga6(csCod05, csCod80, csModFix, csMsl, csPDOP);

					cStationsList.Add(cStation);
				}
			}
		}

        /// <summary>
        /// Produce un elenco delle stazioni celerimetriche presenti nel libretto
        /// </summary>
		public void GetLibrettoCEL(out List<AnGlobalStation> cStationsList)
		{
			// The list stays empty when the booklet cannot be read.
			cStationsList = new List<AnGlobalStation>();

			//Lettura del libretto
			List<AnObject> cLibretto;
			if (!GetLibretto(out cLibretto))
			{
				return;
			}

			string csNome, csRemark;
			double dH;
			foreach (AnObject cCurObj in cLibretto)
			{
				if (cCurObj is AnStationCel)
				{
					AnStationCel cCurObjSt = (cCurObj as AnStationCel);

					//ottiene i punti di stazione
					ObservableCollection<AnGlobalPoint> cLatiList;
					Program.EngineMng.GetStationPoints(cCurObjSt, out cLatiList);

					//ottiene dati di stazione
					Program.EngineMng.GetStationData(cCurObjSt, out csNome, out csRemark, out dH);

					AnGlobalStation cStation = new AnGlobalStation(csNome, csRemark, dH, cLatiList);

					cStationsList.Add(cStation);
				}
			}
		}

		/// <summary>
		/// Collects the points of every celerimetric station, keeping only the first point found
		/// for each name. Returns false when the booklet cannot be read or no point is found.
		/// </summary>
		public bool GetPointsCel(out ObservableCollection<AnGlobalPoint> cPointsList)
		{
			cPointsList = new ObservableCollection<AnGlobalPoint>();

			//Lettura del libretto
			List<AnObject> cLibretto;
			if (!GetLibretto(out cLibretto))
			{
				return false;
			}

			//Calcolo dei punti di stazione
			foreach (AnObject cCurObj in cLibretto)
			{
				if (cCurObj is AnStationCel)
				{
					AnStationCel cCurObjSt = (cCurObj as AnStationCel);

					ObservableCollection<AnGlobalPoint> cVertList;
					GetStationPoints(cCurObjSt, out cVertList);

					foreach (AnGlobalPoint cPoint in cVertList)
					{
						bool bEqual = false;
						// Duplicates are found by a linear scan of the points collected so far,
						// comparing names only.
						foreach (AnGlobalPoint cPointComplete in cPointsList)
						{
							if (cPoint.Nome == cPointComplete.Nome)
							{
								bEqual = true;
								break;
							}
						}
						if (!bEqual)
						{
							cPointsList.Add(cPoint);
						}
					}
				}
			}
			if (cPointsList.Count == 0)
			{
				return false;
			}
			return true;
		}

        #endregion
    }

    #endregion
}
