/*
 * Writes the panel specification next to the configuration workbook and keeps a copy of its rows.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using DG = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using App.Placeholders;

namespace App.Placeholders
{
    class LibrarySpecHolder
    {
        public static String[,] LIB_SPEC { get; set; }

        /// <summary>
        /// Спецификация щита в директорию файла конфигурации
        /// </summary>
        public static void Specif2()
        {
            // E.g. a config path ending in board.xlsm with cabinet name C1 gives
            // board_C1_SPEC.csv; LIB_SPEC is copied only after the file is written.
            EquipmentAttributeReader.Fu_SaveSpec(BlockConfigManager.path_Conf.Replace(".xlsm", "") + "_" + Form1.NameCab2 + "_SPEC.csv");
            LIB_SPEC = EquipmentAttributeReader.LIB_SPEC;
        }
    }
}
