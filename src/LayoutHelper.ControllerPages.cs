/*
 * Fills tBlocks2 with the controller-page block table taken from BlockConfigManager.sCONFIG4; each
 * entry holds a block name, X and Y, and four further text fields.
 */
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using DG = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using App.Placeholders;

namespace App.Placeholders
{
    partial class LayoutHelper
    {
        public static void Logic2()
        {
            //Блоки для логики контроллера: страницы контроллера из листов sCONFIG4.p

            tBlocks2 = new System.Tuple<string, double, double, string, string, string, string>[21, 151];

            // The table is 21 × 151 and every cell starts as an empty tuple with zero coordinates,
            // so row 0, rows 16 to 20 and column 0 stay empty.
            for (int i = 0; i <= 20; i++)
            {
                for (int i2 = 0; i2 <= 150; i2++)
                {
                    tBlocks2[i, i2] = new System.Tuple<string, double, double, string, string, string, string>("", 0, 0, "", "", "", "");

                    if ((i >= 1) && (i <= 15) && (i2 >= 1))
                    {
                        // Commas become dots and parsing is culture-invariant, so "12,5" and
                        // "12.5" both give 12.5; text that fails to parse leaves 0.
                        double.TryParse(BlockConfigManager.sCONFIG4[i, i2, 2].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double x);
                        double.TryParse(BlockConfigManager.sCONFIG4[i, i2, 3].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double y);

                        tBlocks2[i, i2] = new System.Tuple<string, double, double, string, string, string, string>(BlockConfigManager.sCONFIG4[i, i2, 1], x, y,
                            BlockConfigManager.sCONFIG4[i, i2, 4], BlockConfigManager.sCONFIG4[i, i2, 5], BlockConfigManager.sCONFIG4[i, i2, 6], BlockConfigManager.sCONFIG4[i, i2, 7]);
                    }
                }
            }
        }
    }
}
