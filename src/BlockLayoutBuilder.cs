/*
 * Holds static state shared by all code in this partial class: a two-dimensional grid of
 * seven-field tuples, integer type selectors, two name strings and arrays of currents and powers.
 */
using System;

namespace App.Placeholders
{
    internal partial class BlockLayoutBuilder
    {
        /// <summary>
        /// Stays null until assigned; each cell holds a string, two doubles and four strings.
        /// </summary>
        public static Tuple<string, double, double, string, string, string, string>[,] tBlocks { get; set; }
        
        /// <summary>
        /// The type fields start at -1, which no zero-based array index can equal.
        /// </summary>
        public static int iQFType = -1;
        public static int iQFMType = -1;
        public static int iKMType = -1;
        public static int iK2Type = -1;
        public static int iK4Type = -1;
        public static int iHLType = -1;
        public static int iSAType = -1;
        public static int iFCType = -1;
        public static int iKlemma = 0;
        public static string KV1Name = "";
        public static string KV2Name = "";
        public static double[] InputOneCurrents { get; set; }
        public static double[] InputTwoCurrents { get; set; }
        public static double[] InputPowers { get; set; }
        public static string[] sTypeINPUT { get; set; }
    }
}
