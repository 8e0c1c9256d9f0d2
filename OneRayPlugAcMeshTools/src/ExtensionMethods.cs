/*
 * Forces a WPF element to process pending render-priority work by synchronously invoking an empty
 * delegate on its dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace OneRayPlugAcMeshTools
{
    public static class ExtensionMethods
    {
        private static Action EmptyDelegate = delegate() { };

        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }

    }
}
