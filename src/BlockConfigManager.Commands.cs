/*
 * Registers AutoCAD commands on a partial class: two pass control straight to other classes, and
 * one opens a form drawing from a folder held in the class's shared path_n1 field, showing a
 * message box when opening fails.
 */
using System;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices.Core;

using System.Windows.Forms;
using System.Windows.Controls;

namespace App.Placeholders
{
    public partial class BlockConfigManager
    {
        /// <summary>
        /// Runs under the command name S_MARK; all the work is done by CircuitMarker.Marking.
        /// </summary>
        [CommandMethod("S_MARK")]
        public static void Mark()
        {
            CircuitMarker.Marking();
        }

        /// <summary>
        /// Создание спецификации
        /// </summary>
        [CommandMethod("SPECIF")]
        public static void specif ()
        {
            EquipmentAttributeReader.Specif();
        }

        /// <summary>
        /// Открытие чертежа формы
        /// </summary>
        [CommandMethod("FormOpen")]
        public static void OpenForm1()
        {
            // Path1 is called first, before path_n1 is read on the next line.
            Path1();
            // If path_n1 is null, C# concatenation still yields "/form.dwg", and Open receives
            // that relative path.
            string f_T = path_n1 + "/form.dwg";
            
            try
            {
                Application.DocumentManager.Open(f_T);
            }
            catch (System.Exception)
            {
                // Any exception thrown by Open, such as one for a missing file, produces only this
                // message box.
                System.Windows.Forms.MessageBox.Show("Не удалось открыть документ");
                return;
            }
        }
    }
}
