/*
 * Reads and changes the layers of the active AutoCAD drawing and the entities that sit on them.
 * Most public methods follow the same pattern: check Program.AnDocument.DocumentDestroyed, lock
 * the active document, open a transaction on its database, and either walk the LayerTable or the
 * current space record, or call Editor.SelectAll with a DXF group-code filter. Results come back
 * through out parameters with a bool for success, and most failures are shown in a MessageBox and
 * on the editor command line before false is returned. Layer snapshots are returned as AnLayer
 * objects, and several methods build on one another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.EditorInput;

namespace Melbelix
{
/// <summary>
/// Stateless helper: it holds no fields and reaches the drawing through Program.AnDocument and the
/// AutoCAD DocumentManager on every call, so one instance can be reused for any active document.
/// </summary>
public class AnLayerMngr
{
#region AnLayerMngr
	/// <summary>
	/// Collects the ids of entities in the current space (model or paper) for which the GetXData
	/// call with application name "ANALIST_P" and key csBlockdata returns true, and whose layer
	/// equals csLayer exactly, including letter case. It returns true whenever the document is
	/// alive, even if nothing matched, so an empty list is the normal "none found" result.
	/// </summary>
	public bool GetBlocksFromLayer(string csLayer, string csBlockdata, out ArrayList cObjIdList)
	{
		// The list is created before the destroyed-document check, so callers always get a
		// non-null ArrayList, even when false is returned.
		cObjIdList = new ArrayList();

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acDb;
			acDb = Program.AnDocument.ActiveDatabase;
			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acDb.TransactionManager.StartTransaction())
			{
				try
				{
					// CurrentSpaceId follows the space the user is working in, so the scan covers
					// model space or the active layout, not both.
					BlockTableRecord btr = acTrans.GetObject(acDb.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord;
					string XdataVal;
					foreach (ObjectId id in btr)
					{
						try
						{
							// Only entities that pass the xdata test are opened, which avoids
							// opening every object in the space as a BlockReference.
							if (Program.AnDocument.Database.GetXData(id, "ANALIST_P", csBlockdata, out XdataVal) == true)
							{
								BlockReference br = (BlockReference)(acTrans.GetObject(id, OpenMode.ForRead) as BlockReference);
								// Plain string equality, so "Wall" and "WALL" count as different
								// layers here.
								if (br.Layer == csLayer)
								{
									cObjIdList.Add(br.ObjectId);
								}
								// Objects opened through a transaction are released when the
								// transaction ends, so this explicit Dispose only frees the
								// managed wrapper early.
								br.Dispose();
							}
						}
						catch (System.Exception ex)
						{
							// A failure on one entity, for example one that is not a
							// BlockReference, so br is null, is written to the command line and
							// the loop moves on to the next id instead of aborting the whole scan.
							Autodesk.AutoCAD.EditorInput.Editor ed = Program.AnDocument.ActiveEditor;
							ed.WriteMessage("Unexpected Error: " + ex.ToString());
						}
					}//foreach
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the record of the layer set as current in the active database. The result comes from
	/// an as cast, so it is null if the lookup does not produce a LayerTableRecord. Callers such as
	/// IsCurrentLayerLocked and SetLayerUnLocked dereference it directly.
	/// </summary>
	public LayerTableRecord GetCurrentLayer()
	{
		LayerTableRecord layer;
		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{
			ObjectId idLayer;
			// Clayer holds the ObjectId of the current layer, not its name, so the record has to
			// be fetched to read its properties.
			idLayer = Program.AnDocument.ActiveDatabase.Clayer;
			DBObject obj;
			AnPromptMng.GetEntityById(idLayer, out obj);
			LayerTableRecord entity = obj as LayerTableRecord;
			layer = (LayerTableRecord)entity;
		}//using

		return layer;
	}

	/// <summary>
	/// Reads IsLocked from GetCurrentLayer. That method takes its own document lock inside this
	/// one, and AutoCAD allows nested locks on the same document.
	/// </summary>
	public bool IsCurrentLayerLocked()
	{
		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		bool blocked;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{
			LayerTableRecord layer;
			layer = GetCurrentLayer();
			blocked = layer.IsLocked;
		}//using
		return blocked;
	}

	/// <summary>
	/// Looks the layer up by exact, case-sensitive name through GetLayerFromName. A missing layer
	/// also yields false, so callers cannot tell "unlocked" from "not found".
	/// </summary>
	public bool IsLayerLocked(string csName)
	{
		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{
			AnLayer acLayer;
			bool resLayer;
			resLayer = GetLayerFromName(csName, out acLayer);
			if (!resLayer)
				return false;

			return acLayer.IsLocked;
		}//using
	}

	/// <summary>
	/// Erases every entity of type csEntType on csLayer, one id at a time through
	/// AnPromptMng.DeleteEntity. If the selection fails or matches nothing, GetEntIdArrayFromLayer
	/// leaves an empty array, so the loop simply does nothing.
	/// </summary>
	public void DeleteEntities(string csLayer, string csEntType)
	{
		ObjectId[] arrId;
		GetEntIdArrayFromLayer(csLayer, csEntType, out arrId);
		foreach (ObjectId idEnt in arrId)
		{
			AnPromptMng.DeleteEntity(idEnt);
		}
	}

	/// <summary>
	/// Finds every entity in the drawing that matches a DXF type name (for example "LINE" or
	/// "INSERT") on the given layer by using Editor.SelectAll. No transaction is opened because
	/// only ids are returned.
	/// </summary>
	public bool GetEntIdArrayFromLayer(string csLayer, string csEntType, out ObjectId[] objIdArray)
	{
		objIdArray = new ObjectId[0];

		Editor acEditor;
		acEditor = Program.AnDocument.ActiveEditor;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{
			try
			{
				Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr;
				// DXF group code 0 filters on entity type and code 8 on layer name. SelectAll
				// combines both conditions, so an entity must satisfy both to be selected.
				acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2] { new Autodesk.AutoCAD.DatabaseServices.TypedValue(0, csEntType), new Autodesk.AutoCAD.DatabaseServices.TypedValue(8, csLayer) };

				Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr;
				acSelFtr = new SelectionFilter(acTypValAr);

				PromptSelectionResult acSSPrompt;
				acSSPrompt = acEditor.SelectAll(acSelFtr);

				SelectionSet acSSet;
				acSSet = acSSPrompt.Value;

				// SelectAll returns a null Value when nothing matches, so an empty result is
				// reported as false while objIdArray stays a zero-length array, never null.
				if (acSSet == null)
				{
					return false;
				}

				objIdArray = acSSet.GetObjectIds();
				return true;
			}
			catch (System.Exception exc)
			{
				// Errors are shown both in a modal message box and on the command line. The out
				// array keeps its empty initial value.
				MessageBox.Show(exc.ToString());
				acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
				return false;
			}
		}//using

	}

	/// <summary>
	/// Same selection as GetEntIdArrayFromLayer, but keyed on block name instead of entity type, so
	/// it finds the block references of one block definition that lie on one layer.
	/// </summary>
	public bool GetBlockIdArrayFromLayer(string csLayer, string csBlockName, out ObjectId[] objIdArray)
	{
		objIdArray = new ObjectId[0];

		Editor acEditor;
		acEditor = Program.AnDocument.ActiveEditor;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (DocumentLock acLckDoc = acDoc.LockDocument())
		{
			try
			{
				Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr;
				// DXF group code 2 holds the block name for block references, and code 8 holds the
				// layer. Because no code 0 entry is given, any entity type that carries a matching
				// code-2 value also passes the filter.
				acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2] { new Autodesk.AutoCAD.DatabaseServices.TypedValue(2, csBlockName), new Autodesk.AutoCAD.DatabaseServices.TypedValue(8, csLayer) };

				Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr;
				acSelFtr = new SelectionFilter(acTypValAr);

				PromptSelectionResult acSSPrompt;
				acSSPrompt = acEditor.SelectAll(acSelFtr);

				SelectionSet acSSet;
				acSSet = acSSPrompt.Value;

				if (acSSet == null)
				{
					return false;
				}

				objIdArray = acSSet.GetObjectIds();
				return true;
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc.ToString());
				acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
				return false;
			}
		}//using

	}

	/// <summary>
	/// Counts the matches of GetBlockIdArrayFromLayer. For example, three references of block
	/// "DOOR" on layer "A" give 3. Both a failure and no match give 0.
	/// </summary>
	public int GetBlocksNumberFromLayer(string csLayer, string csBlockName)
	{
		ObjectId[] arrId;
		if (GetBlockIdArrayFromLayer(csLayer, csBlockName, out arrId) == true)
			return arrId.Length;
		else
			return 0;
	}

	/// <summary>
	/// Tells whether a layer with this name is in the layer table. Null or empty names return false
	/// before the document is touched.
	/// </summary>
	public bool Exist(string csLayer)
	{
		if ((csLayer == null) || (csLayer == ""))
			return false;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;

					// LayerTable.Has does the name lookup itself, so the records do not have to be
					// walked here.
					if (acLyrTbl.Has(csLayer))
						return true;
					else
						return false;
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.ToString());
					Autodesk.AutoCAD.EditorInput.Editor ed = Program.AnDocument.ActiveEditor;
					ed.WriteMessage("Unexpected Error: " + ex.ToString());
					return false;
				}
			}//using
		}//using
	}

	/// <summary>
	/// Finds or creates a layer and returns its id. The lock is taken on
	/// Program.AnDocument.ActiveDocument while the database comes from MdiActiveDocument, so both
	/// must refer to the same drawing for the lock to cover the writes. For an existing layer,
	/// bModify chooses between returning the id untouched and applying visibility and color and
	/// then unlocking and thawing it. A new layer gets the requested visibility and color and is
	/// left unlocked.
	/// </summary>
	public bool Create(string csLayer, bool bModify, Autodesk.AutoCAD.Colors.Color cLayerColor, bool bIsHidden, out ObjectId cLayerId)
	{
		cLayerId = ObjectId.Null;
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					// Has is used only as an existence test. The matching record is found again
					// below by scanning, because the id is needed from the record itself.
					if (acLyrTbl.Has(csLayer))
					{
						// Every record is opened for write while scanning, so the matching one can
						// be changed without reopening it. The name test ignores letter case, so
						// "wall" finds the layer "WALL".
						foreach (ObjectId id in acLyrTbl)
						{
							LayerTableRecord acLyrTblRec;
							acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForWrite);
							if (string.Equals(acLyrTblRec.Name, csLayer, StringComparison.OrdinalIgnoreCase))
							{
								try
								{
									cLayerId = acLyrTblRec.ObjectId;

									// With bModify false the id is returned at once and the
									// layer's properties stay as they are, whatever values the
									// other arguments carry.
									if (!bModify)
										return true;

									// IsOff is written only when it differs, so the record is not
									// modified when the value is already right.
									if (acLyrTblRec.IsOff != bIsHidden)
										acLyrTblRec.IsOff = bIsHidden;

									if (cLayerColor != null)
									{
										// The given color is applied only while the layer still
										// has color index 7. A layer whose color was already
										// changed to another index keeps it, and a null color
										// leaves every layer alone.
										if (acLyrTblRec.Color.ColorIndex == 7)
											acLyrTblRec.Color = cLayerColor;
									}

									//sblocco il layer

									if (acLyrTblRec.IsLocked == true)
									{
										// An existing layer always ends up unlocked and thawed in
										// modify mode, whatever state it was in before, so
										// entities can be drawn or edited on it afterward.
										acLyrTblRec.IsLocked = false;
									}
									if (acLyrTblRec.IsFrozen == true)
									{
										acLyrTblRec.IsFrozen = false;
									}
									break;
								}
								catch
								{
									// If setting a property throws, the loop stops, and the
									// properties set before the failure are still committed below.
									break;
								}
							}
						}
						// The commit is reached when a case-insensitive match was found, and also
						// when no record matched, in which case nothing was changed and cLayerId
						// stays null while true is still returned.
						acTrans.Commit();//commit delle modifiche

						return true;
					}
					else // se non esiste lo creo
					{
						try
						{
							Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec;
							// A new record starts unlocked, with its visibility taken from
							// bIsHidden. Its color is set only when cLayerColor is not null,
							// otherwise the record keeps its default.
							acLyrTblRec = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
							acLyrTblRec.Name = csLayer;//nome layer  

							acLyrTblRec.IsOff = bIsHidden;

							acLyrTblRec.IsLocked = false;

							if (cLayerColor != null)
								acLyrTblRec.Color = cLayerColor;
							// The layer table was opened for read, so it must be upgraded to write
							// before Add, or Add would throw.
							acLyrTbl.UpgradeOpen();
							acLyrTbl.Add(acLyrTblRec);//aggiungo il layer

							// Add gives the record its ObjectId, so the id is read only after that
							// call.
							cLayerId = acLyrTblRec.ObjectId;
							// Registering the new record with the transaction makes Commit persist
							// it. Without this call the record would not be tied to the
							// transaction.
							acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
							acTrans.Commit();
						}
						catch (System.Exception exc)
						{
							MessageBox.Show(exc.ToString());
							Autodesk.AutoCAD.EditorInput.Editor acEditor = Program.AnDocument.ActiveEditor;
							acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
							return false;
						}
						return true;

					}
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return true;
	}

	/// <summary>
	/// Sets hidden, locked, frozen and optionally color on an existing layer found by
	/// case-insensitive name. Unlike Create, the color is replaced whenever cLayerColor is not
	/// null, whatever the current color index. It returns false when the layer does not exist, and
	/// it never creates one.
	/// </summary>
	public bool Modify(string csLayer, bool bIsFrozen, bool bIsLocked, Autodesk.AutoCAD.Colors.Color cLayerColor, bool bIsHidden)
	{
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}
		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					// When Has is false the try block ends without a return, the finally disposes
					// the transaction, and control reaches the final return false.
					if (acLyrTbl.Has(csLayer))
					{
						foreach (ObjectId id in acLyrTbl)
						{
							LayerTableRecord acLyrTblRec;
							acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForWrite);
							if (string.Equals(acLyrTblRec.Name, csLayer, StringComparison.OrdinalIgnoreCase))
							{
								try
								{
									if (acLyrTblRec.IsOff != bIsHidden)
										acLyrTblRec.IsOff = bIsHidden;

									// Lock and freeze are set after visibility and color, so the
									// record is still writable while those earlier properties
									// change.
									if (cLayerColor != null)
										acLyrTblRec.Color = cLayerColor;

									if (acLyrTblRec.IsLocked != bIsLocked)
										acLyrTblRec.IsLocked = bIsLocked;

									if (acLyrTblRec.IsFrozen != bIsFrozen)
										acLyrTblRec.IsFrozen = bIsFrozen;

									break;
								}
								catch
								{
									break;
								}
							}
						}
						// Reached after a match or after a failed setter. Either way the changes
						// made so far are committed and true is returned.
						acTrans.Commit();//commit delle modifiche
						return true;
					}
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return false;
	}

	/// <summary>
	/// Short form of Create: it returns the id of an existing layer, matched case-insensitively,
	/// after unlocking it, or adds a new layer with default properties. Visibility, color and
	/// freeze state of an existing layer are not changed.
	/// </summary>
	public bool Create(string csLayer, out ObjectId cLayerId)
	{
		cLayerId = ObjectId.Null;
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					if (acLyrTbl.Has(csLayer))
					{
						foreach (ObjectId id in acLyrTbl)
						{
							LayerTableRecord acLyrTblRec;
							acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForWrite);
							if (string.Equals(acLyrTblRec.Name, csLayer, StringComparison.OrdinalIgnoreCase))
							{
								cLayerId = acLyrTblRec.ObjectId;
								// Only the lock is cleared here, so a frozen or hidden layer stays
								// frozen or hidden.
								acLyrTblRec.IsLocked = false;//sblocco il layer
								break;
							}
						}
						acTrans.Commit();//commit delle modifiche
						return true;
					}
					else // se non esiste lo creo
					{
						try
						{
							Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec;
							// The new record keeps AutoCAD's default color and visibility. Only
							// the name and the unlocked state are set.
							acLyrTblRec = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
							acLyrTblRec.Name = csLayer;//nome layer                                         
							acLyrTblRec.IsLocked = false;
							acLyrTbl.UpgradeOpen();
							acLyrTbl.Add(acLyrTblRec);//aggiungo il layer
							cLayerId = acLyrTblRec.ObjectId;
							acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
							acTrans.Commit();
						}
						catch (System.Exception ex)
						{
							MessageBox.Show(ex.ToString());
							Autodesk.AutoCAD.EditorInput.Editor ed = Program.AnDocument.ActiveEditor;
							ed.WriteMessage("Unexpected Error: " + ex.ToString());
							return false;
						}
						return true;
					}
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return true;
	}

	/// <summary>
	/// Erases every entity in the current space whose layer matches csLayer, ignoring letter case.
	/// It returns false for a null or empty name, a destroyed document, or a layer that is not in
	/// the layer table.
	/// </summary>
	public bool Clear(string csLayer)
	{
		if ((csLayer == null) || (csLayer == ""))
			return false;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			string entLyr;

			// Both sides of the comparison are upper-cased, so the match ignores letter case. For
			// example, "wall" erases entities on "Wall". The Has check below receives this
			// upper-cased name.
			csLayer = csLayer.ToUpper();

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					// Returning inside the try still runs the finally, so the transaction is
					// disposed without committing anything.
					if (!acLyrTbl.Has(csLayer))
						return false;
					try
					{
						BlockTableRecord acBlkTblRec;
						// The space record is opened for write because entities owned by it are
						// erased during the loop.
						acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acCurDb.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
						foreach (ObjectId entId in acBlkTblRec)
						{
							// Erased or invalid ids in the space are skipped before any attempt to
							// open them.
							if (entId.IsValid && !entId.IsErased)
							{
								try
								{
									Entity acEnt;
									acEnt = (Entity)(acTrans.GetObject(entId, OpenMode.ForWrite) as Entity);
									entLyr = acEnt.Layer.ToUpper();
									// Entities on other layers are only opened and left unchanged.
									// UpgradeOpen and Erase run only for matches.
									if (entLyr == csLayer)
									{
										acEnt.UpgradeOpen();//apro in scrittura l'elemento 
										acEnt.Erase();
										acEnt.Dispose();
									}
								}
								catch (System.Exception exc)
								{
									Editor acEditor = Program.AnDocument.ActiveEditor;
									acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
								}
							}
						}
						// All erasures happen in one transaction, so they are committed together.
						// A failure on a single entity is logged and skipped instead of undoing
						// the rest.
						acTrans.Commit();

						return true;
					}
					catch (System.Exception exc)
					{
						// An error outside the per-entity handler, such as failing to open the
						// space record, returns false, and the finally then disposes the
						// uncommitted transaction, so nothing is erased.
						MessageBox.Show(exc.ToString());
						Editor acEditor = Program.AnDocument.ActiveEditor;
						acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
						return false;
					}

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return true;
	}

	/// <summary>
	/// Same as Clear(string), but the entity with id cIdEsclude survives even when it lies on the
	/// layer. Passing ObjectId.Null excludes nothing that exists.
	/// </summary>
	public bool Clear(string csLayer, ObjectId cIdEsclude)
	{
		if ((csLayer == null) || (csLayer == ""))
			return false;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			string entLyr;

			csLayer = csLayer.ToUpper();

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					if (!acLyrTbl.Has(csLayer))
						return false;
					try
					{
						BlockTableRecord acBlkTblRec;
						acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acCurDb.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
						foreach (ObjectId entId in acBlkTblRec)
						{
							// This overload neither checks IsErased first nor has a per-entity
							// catch, so any failure on one entity goes to the outer catch and the
							// whole clear returns false without committing.
							if (entId != cIdEsclude)
							{
								Entity acEnt;
								acEnt = (Entity)(acTrans.GetObject(entId, OpenMode.ForRead) as Entity);
								entLyr = acEnt.Layer.ToUpper();
								if (entLyr == csLayer)
								{
									acEnt.UpgradeOpen();//apro in scrittura l'elemento 
									acEnt.Erase();
									acEnt.Dispose();
								}
							}
						}
						acTrans.Commit();

						return true;
					}
					catch (System.Exception exc)
					{
						MessageBox.Show(exc.ToString());
						Editor acEditor = Program.AnDocument.ActiveEditor;
						acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
						return false;
					}

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return true;
	}

	/// <summary>
	/// Like Clear(string) but keeps every entity whose id is in cIdEscludeList. Each list element
	/// is cast to ObjectId as the inner foreach runs, so a non-ObjectId element throws, is caught
	/// below, and cancels the whole clear.
	/// </summary>
	public bool Clear(string csLayer, ArrayList cIdEscludeList)
	{
		if ((csLayer == null) || (csLayer == ""))
			return false;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			string entLyr;

			csLayer = csLayer.ToUpper();

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					if (!acLyrTbl.Has(csLayer))
						return false;
					try
					{
						BlockTableRecord acBlkTblRec;
						acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acCurDb.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
						foreach (ObjectId entId in acBlkTblRec)
						{
							// The exclusion list is scanned linearly for each entity in the space,
							// so cost grows with space size times list length. An empty list
							// excludes nothing.
							bool bEscluso = false;
							foreach (ObjectId idEsclude in cIdEscludeList)
							{
								if (entId == idEsclude)
								{
									bEscluso = true;
									break;
								}
							}
							if (bEscluso)
								continue;
							Entity acEnt;
							acEnt = (Entity)(acTrans.GetObject(entId, OpenMode.ForRead) as Entity);
							entLyr = acEnt.Layer.ToUpper();
							if (entLyr == csLayer)
							{
								acEnt.UpgradeOpen();//apro in scrittura l'elemento 
								acEnt.Erase();
								acEnt.Dispose();
							}
						}
						acTrans.Commit();

						return true;
					}
					catch (System.Exception exc)
					{
						MessageBox.Show(exc.ToString());
						Editor acEditor = Program.AnDocument.ActiveEditor;
						acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
						return false;
					}

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return true;
	}

	/// <summary>
	/// Erases the entities on csLayer, ignoring letter case, whose runtime type is exactly
	/// cObjectType. The test uses GetType equality, so passing typeof(Curve), for example, matches
	/// nothing because every entity's concrete type is a subclass such as Line or Polyline.
	/// </summary>
	public bool Clear(string csLayer, Type cObjectType)
	{
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		if ((csLayer == null) || (csLayer == ""))
			return false;

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			string entLyr;

			csLayer = csLayer.ToUpper();

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					if (!acLyrTbl.Has(csLayer))
						return false;
					try
					{

						BlockTableRecord acBlkTblRec;
						acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acCurDb.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
						foreach (ObjectId entId in acBlkTblRec)
						{
							Entity acEnt;
							acEnt = (Entity)(acTrans.GetObject(entId, OpenMode.ForRead) as Entity);
							// Type is checked before layer, so non-matching types are only read,
							// never upgraded to write.
							if (acEnt.GetType() == cObjectType)
							{
								entLyr = acEnt.Layer.ToUpper();
								if (entLyr == csLayer)
								{
									acEnt.UpgradeOpen();//apro in scrittura l'elemento 
									acEnt.Erase();
								}
							}

						}
						acTrans.Commit();

						return true;
					}
					catch (System.Exception exc)
					{
						MessageBox.Show(exc.ToString());
						Editor acEditor = Program.AnDocument.ActiveEditor;
						acEditor.WriteMessage("Unexpected Error: " + exc.ToString());
						return false;
					}
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
		return true;
	}

	/// <summary>
	/// Erases entities of DXF type csEntType on csLayer, except the one with id objIdEsclude.
	/// Candidates come from Editor.SelectAll, not from a scan of the current space, so matches in
	/// any space can be selected.
	/// </summary>
	public bool Clear(string csLayer, string csEntType, Autodesk.AutoCAD.DatabaseServices.ObjectId objIdEsclude)
	{
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Editor acEditor;
		acEditor = Program.AnDocument.ActiveEditor;

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;

		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Program.AnDocument.ActiveDatabase;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr;
					// Group code 0 is the entity type and code 8 the layer name, the same filter
					// that GetEntIdArrayFromLayer uses.
					acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2] { new Autodesk.AutoCAD.DatabaseServices.TypedValue(0, csEntType), new Autodesk.AutoCAD.DatabaseServices.TypedValue(8, csLayer) };

					Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr;
					acSelFtr = new SelectionFilter(acTypValAr);

					PromptSelectionResult acSSPrompt;
					acSSPrompt = acEditor.SelectAll(acSelFtr);

					SelectionSet acSSet;
					acSSet = acSSPrompt.Value;

					// No matching entity means SelectAll gives a null Value, and the method
					// returns false with nothing erased.
					if (acSSet == null)
					{
						acTrans.Dispose();
						return false;
					}

					ObjectId[] objIdArray;
					objIdArray = acSSet.GetObjectIds();

					foreach (ObjectId idObj in objIdArray)
					{
						// Comparing ObjectIds matches the exact database object, so only that one
						// entity is spared.
						if (idObj != objIdEsclude)
						{
							Entity acEnt;
							acEnt = (Entity)(acTrans.GetObject(idObj, OpenMode.ForWrite) as Entity);
							string entLyr;
							entLyr = acEnt.Layer;
							// Unlike the other Clear overloads, this comparison is exact and
							// case-sensitive, so an entity whose layer name differs from csLayer
							// only in letter case is not erased.
							if (entLyr == csLayer)
							{
								acEnt.UpgradeOpen();//apro in scrittura l'elemento 
								acEnt.Erase();
								acEnt.Dispose();
							}
						}
					}

					acTrans.Commit();
					return true;
				}
				catch (System.Exception exc)
				{
					MessageBox.Show(exc.ToString());
					Editor ed = Program.AnDocument.ActiveEditor;
					ed.WriteMessage("Unexpected Error: " + exc.ToString());
					return false;
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
	}

	/// <summary>
	/// List form of the previous overload: SelectAll finds entities of csEntType on csLayer, and
	/// any id found in objIdEscludeList is skipped. The same cast rule applies, so a non-ObjectId
	/// list element makes the call return false with nothing erased.
	/// </summary>
	public bool Clear(string csLayer, string csEntType, ArrayList objIdEscludeList)
	{
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Editor acEditor;
		acEditor = Program.AnDocument.ActiveEditor;

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;

		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Program.AnDocument.ActiveDatabase;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr;
					acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2] { new Autodesk.AutoCAD.DatabaseServices.TypedValue(0, csEntType), new Autodesk.AutoCAD.DatabaseServices.TypedValue(8, csLayer) };

					Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr;
					acSelFtr = new SelectionFilter(acTypValAr);

					PromptSelectionResult acSSPrompt;
					acSSPrompt = acEditor.SelectAll(acSelFtr);

					SelectionSet acSSet;
					acSSet = acSSPrompt.Value;

					if (acSSet == null)
					{
						return false;
					}

					ObjectId[] objIdArray;
					objIdArray = acSSet.GetObjectIds();

					foreach (ObjectId idObj in objIdArray)
					{
						bool bEscluso = false;
						// Linear search of the exclusion list for each selected entity, stopping
						// at the first match.
						foreach (ObjectId idEsclude in objIdEscludeList)
						{
							if (idObj == idEsclude)
							{
								bEscluso = true;
								break;
							}
						}
						if (bEscluso)
							continue;
						Entity acEnt;
						acEnt = (Entity)(acTrans.GetObject(idObj, OpenMode.ForWrite) as Entity);
						string entLyr;
						entLyr = acEnt.Layer;
						// Exact, case-sensitive comparison as in the single-exclusion overload, so
						// only entities whose layer name equals csLayer exactly are erased.
						if (entLyr == csLayer)
						{
							acEnt.UpgradeOpen();//apro in scrittura l'elemento 
							acEnt.Erase();
							acEnt.Dispose();
						}
					}

					acTrans.Commit();
					return true;
				}
				catch (System.Exception exc)
				{
					MessageBox.Show(exc.ToString());
					Editor ed = Program.AnDocument.ActiveEditor;
					ed.WriteMessage("Unexpected Error: " + exc.ToString());
					return false;
				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
	}

	/// <summary>
	/// Returns the ObjectId of the layer named csLayer. It returns false for a null or empty name,
	/// a destroyed document, or no match.
	/// </summary>
	public bool GetLayerObjectId(string csLayer, out ObjectId cId)
	{
		cId = ObjectId.Null;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		if ((csLayer == null) || (csLayer == ""))
			return false;
		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					// Has is checked first, so a missing layer returns before any record is
					// opened.
					if (!acLyrTbl.Has(csLayer))
						return false;

					foreach (ObjectId id in acLyrTbl)
					{
						LayerTableRecord acLyrTblRec;
						acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForRead);
						// The scan uses exact, case-sensitive equality. If Has found the layer
						// only under a different letter case, no record matches, and the method
						// still ends with false and ObjectId.Null.
						if (csLayer == acLyrTblRec.Name)
						{
							cId = acLyrTblRec.ObjectId;
							return true;
						}
					}
					acTrans.Commit();//commit delle modifiche
					// Reached only when no record matched exactly. The commit has nothing to save
					// because every record was opened for read.
					return false;

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
	}

	/// <summary>
	/// Fills an AnLayer snapshot (name, color index, hidden, locked, frozen) from the layer record
	/// behind cLayerId.
	/// </summary>
	public bool GetLayerFromObjectId(ObjectId cLayerId, out AnLayer cLayer)
	{
		// cLayer is created before any check, so the caller always gets a non-null object carrying
		// the id. Its other fields are filled only when true is returned.
		cLayer = new AnLayer(cLayerId);

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		// An invalid or erased id is rejected before the object is fetched.
		if (!cLayerId.IsValid || cLayerId.IsErased)
			return false;

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{
			DBObject obj;
			AnPromptMng.GetEntityById(cLayerId, out obj);

			LayerTableRecord LayerObj = obj as LayerTableRecord;
			if (obj != null)
			{
				// IsOff of the layer is reported as IsHidden, and the color is reduced to its
				// index.
				cLayer.Name = LayerObj.Name;
				cLayer.ColorIndex = LayerObj.Color.ColorIndex;
				cLayer.IsHidden = LayerObj.IsOff;
				cLayer.IsLocked = LayerObj.IsLocked;
				cLayer.IsFrozen = LayerObj.IsFrozen;
				return true;
			}
			return false;
		}//using
	}

	/// <summary>
	/// Builds one AnLayer snapshot per record in the layer table, in the table's iteration order.
	/// The list is empty but not null when the document is destroyed.
	/// </summary>
	public bool GetLayers(out List<AnLayer> cLayersList)
	{
		cLayersList = new List<AnLayer>();

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					// Every record is listed, including the ones that are off, frozen or locked.
					// Only their flags differ.
					foreach (ObjectId id in acLyrTbl)
					{
						LayerTableRecord acLyrTblRec;
						acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForRead);

						AnLayer oLayer;
						oLayer = new AnLayer(acLyrTblRec.Name, acLyrTblRec.ObjectId);
						oLayer.ColorIndex = acLyrTblRec.Color.ColorIndex;
						oLayer.IsHidden = acLyrTblRec.IsOff;
						oLayer.IsLocked = acLyrTblRec.IsLocked;
						oLayer.IsFrozen = acLyrTblRec.IsFrozen;
						cLayersList.Add(oLayer);

					}
					acTrans.Commit();//commit delle modifiche
					return true;

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
	}

	/// <summary>
	/// Finds a layer by exact, case-sensitive name and returns its AnLayer snapshot, or null with
	/// false when no record matches or the document is gone.
	/// </summary>
	public bool GetLayerFromName(string csLayerName, out AnLayer cLayerOut)
	{
		cLayerOut = null;

		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					foreach (ObjectId id in acLyrTbl)
					{
						LayerTableRecord acLyrTblRec;
						acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForRead);

						// Plain == comparison, so "wall" does not match a layer named "WALL". The
						// commit below then has nothing to save and only ends the read.
						if (acLyrTblRec.Name == csLayerName)
						{
							AnLayer oLayer;
							oLayer = new AnLayer(acLyrTblRec.Name, acLyrTblRec.ObjectId);
							oLayer.ColorIndex = acLyrTblRec.Color.ColorIndex;
							oLayer.IsHidden = acLyrTblRec.IsOff;
							oLayer.IsLocked = acLyrTblRec.IsLocked;
							oLayer.IsFrozen = acLyrTblRec.IsFrozen;
							cLayerOut = oLayer;
							acTrans.Commit();//commit delle modifiche
							return true;
						}
					}
					acTrans.Commit();//commit delle modifiche
					return false;

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
	}

	/// <summary>
	/// Unlocks the layer with the exact name csLayerName. It returns false, without changing
	/// anything, when that layer is the current layer, when no record matches, or when the document
	/// is destroyed.
	/// </summary>
	public bool SetLayerUnLocked(string csLayerName)
	{
		if (Program.AnDocument.DocumentDestroyed)
		{
			return false;
		}

		// The current-layer test runs before the document lock and the transaction are opened, and
		// it uses exact name equality, so a name differing only in case gets past it.
		if (GetCurrentLayer().Name == csLayerName)
		{
			return false;
		}

		Autodesk.AutoCAD.ApplicationServices.Document acDoc;
		acDoc = Program.AnDocument.ActiveDocument;
		using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
		{

			Autodesk.AutoCAD.DatabaseServices.Database acCurDb;
			acCurDb = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

			using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				try
				{
					LayerTable acLyrTbl;
					acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
					foreach (ObjectId id in acLyrTbl)
					{
						LayerTableRecord acLyrTblRec;
						acLyrTblRec = (LayerTableRecord)acTrans.GetObject(id, OpenMode.ForWrite);
						// Each record is opened for write during the scan. Only the first exact
						// match is unlocked and committed.
						if (acLyrTblRec.Name == csLayerName)
						{
							acLyrTblRec.IsLocked = false;
							acTrans.Commit();//commit delle modifiche
							return true;
						}
					}
					acTrans.Commit();//commit delle modifiche
					return false;

				}
				finally
				{
					if (acTrans != null)
					{
						acTrans.Dispose();
					}
				}
			}//using
		}//using
	}

	/// <summary>
	/// Reduces GetLayers to just the ids, in the same order. On failure the out array is
	/// zero-length, not null.
	/// </summary>
	public bool GetLayersId(out ObjectId[] cLayersArray)
	{
		cLayersArray = new ObjectId[0];
		List<AnLayer> acLayers;

		bool res = GetLayers(out acLayers);
		if (!res)
			return false;

		// The array is sized from the list count, so each snapshot maps to exactly one slot.
		cLayersArray = new ObjectId[acLayers.Count];

		for (int iLayer = 0; iLayer < acLayers.Count; iLayer++)
		{
			cLayersArray[iLayer] = acLayers[iLayer].ObjectId;
		}
		return true;
	}

	/// <summary>
	/// Builds a layer name from csPrefix plus the upper-cased csName that is not yet in the table.
	/// csName must not be null because ToUpper is called on it.
	/// </summary>
	public string GetNewLayerName(string csPrefix, string csName)
	{
		string csLayerNew = "";
		string csLayer = "";
		// Example: prefix "P_" with name "wall" gives "P_WALL". Only csName is upper-cased; the
		// prefix keeps its case.
		csLayer = csPrefix + csName.ToUpper();
		int iNum = 0;
		if (Exist(csLayer) == true)
		{
			// Numeric suffixes are tried from 1 upward until Exist reports a free name. For
			// example, if "P_WALL" and "P_WALL(1)" exist, the result is "P_WALL(2)".
			do
			{
				iNum = iNum + 1;
				csLayerNew = csLayer + "(" + iNum.ToString() + ")";
			}
			while (Exist(csLayerNew) == true);
			csLayer = csLayerNew;
		}

		return csLayer;
	}

	/// <summary>
	/// Lets the user pick entities of type csType with the prompt csPrompt, then returns the
	/// distinct layer names of the chosen entities in the order they were first met.
	/// </summary>
	public void GetLayersByEntities(string csType, string csPrompt, out List<string> csLayers)
	{
		ObjectId[] acEntIds;
		AnPromptMng.SelectEntities(csType, csPrompt, out acEntIds);
		csLayers = new List<string>();
		foreach (ObjectId idEnt in acEntIds)
		{
			DBObject acObj;
			AnPromptMng.GetEntityById(idEnt, out acObj);
			Entity acEnt = acObj as Entity;
			// List.Contains compares case-sensitively, and a name already in the list is not added
			// again. The entity from GetEntityById is used through an as cast, so the lookup must
			// return an Entity for every selected id.
			if (!csLayers.Contains(acEnt.Layer))
			{
				csLayers.Add(acEnt.Layer);
			}
		}
	}

#endregion
}//class
}//namespace
