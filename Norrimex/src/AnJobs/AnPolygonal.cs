/*
 * Subclass of AnPolygon that adds only a handle constructor. The protected base constructor runs
 * first and zeroes the handle, so a zero argument leaves the handle zero.
 */
using System;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;


namespace AnJobs
{
    public class AnPolygonal : AnPolygon
    {
        public AnPolygonal(UIntPtr hHandle)
        {
            if (hHandle == new UIntPtr(0))
            {
                return;
            }
            m_hHandle = hHandle;
        }
    }
}
