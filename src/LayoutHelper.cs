/*
 * Holds one shared, settable two-dimensional grid of seven-field tuples.
 */
using System;

namespace App.Placeholders
{
    internal partial class LayoutHelper
    {
        /// <summary>
        /// Static, so all callers read and replace the same array.
        /// </summary>
        public static Tuple<string, double, double, string, string, string, string>[,] tBlocks2 { get; set; }
    }
}
