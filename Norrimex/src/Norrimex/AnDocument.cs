/*
 * Gives a disposable object for a document lock: LockDocument returns a new AnDocument, and none
 * of the Dispose methods releases anything.
 */
using System;
using DalneRex;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

namespace Norrimex
{
    public class AnDocument : IDisposable
    {
        public AnDocument LockDocument()
        {
            AnDocument cAnDoc = new AnDocument();
            return cAnDoc;
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Explicit interface member: a using block, or a call through an IDisposable reference,
        /// runs this empty body and not the public Dispose above.
        /// </summary>
        void IDisposable.Dispose()
        {
        }

    }
}
