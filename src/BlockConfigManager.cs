/*
 * Sets up shared static state for an AutoCAD plugin: the plugin folder path, the loaded path_n.xml
 * document, and a set of string and double tables. The UCMENU command runs three steps in order.
 * Path1 writes the assembly folder into path_n.xml. Exel_N1 allocates the configuration arrays,
 * fills them with empty strings and ends any running EXCEL processes. Then a form opens. All
 * tables are static and Exel_N1 replaces them, so each UCMENU call discards whatever earlier code
 * stored in them.
 */
using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Windows.Data;


using System.Security.AccessControl;
using System.Xml;

using System.IO;
using System.Reflection;



namespace App.Placeholders
{
    public partial class BlockConfigManager
    {
        public static string path_n1 { get; set; }

        public static string path_Conf { get; set; }



        /// <summary>
        /// Holds the last path_n.xml loaded by Path1 and stays set after Path1 returns.
        /// </summary>
        public static XmlDocument xDoc;

        public static ObjectIdCollection ObjectIds { get; set; }
       
        public static string[,] sBlocks { get; set; }

        public static double[,] dXBlocks { get; set; }

        public static double[,] dYBlocks { get; set; }

        public static string[,,] sCONFIG { get; set; }
        public static string[,,] sCONFIG3 { get; set; }
        public static string[,,] sCONFIG4 { get; set; }
        public static string[,,] sCONFIG5 { get; set; }

        public static string[,] sCONFIG_MAIN { get; set; }

        public static string[,,] sCONFIG_CONT { get; set; }
        public static string[,] sCONFIG_CONT2 { get; set; }


        public static int NCont { get; set; }



        public static string[,] sQSTYPE { get; set; }
        public static string[,] sQS1TYPE { get; set; }
        public static string[,] sQF1TYPE { get; set; }
        public static string[,] sQF3TYPE { get; set; }
        public static string[,] sFUTYPE { get; set; }
        
        public static string[,] QmTypeTable { get; set; }
        public static string[,] KmTypeTable { get; set; }
        public static string[,] sK2TYPE { get; set; }
        public static string[,] sK4TYPE { get; set; }
        public static string[,] KvTypeTable { get; set; }
        public static string[,] sHLTYPE { get; set; }
        public static string[,] sSATYPE { get; set; }
        public static string[,] sKLEMTYPE { get; set; }
        public static string[,] sY1TYPE { get; set; }
        public static string[,] sY11TYPE { get; set; }
        public static string[,] sTSTYPE { get; set; }


        public static string[,] sFCTYPE { get; set; }
        public static string[,] sRHTYPE { get; set; }
        public static string[,] sTETYPE { get; set; }
        public static string[,] sPDSTYPE { get; set; }

        public static string[,] sT1TYPE { get; set; }


        public static string sProj1 { get; set; }
        public static string sProj2 { get; set; }



        /// <summary>
        /// Finds the executing assembly's folder and swaps backslashes for forward slashes, so
        /// a\b\c becomes a/b/c. It then loads path_n.xml from that folder, writes the folder into
        /// the PATH_N1 entries and saves the file. A missing or malformed file makes Load throw,
        /// and nothing here catches that.
        /// </summary>
        public static string Path1()
        {

            string exeLocation = Assembly.GetExecutingAssembly().Location;
            exeLocation = Path.GetDirectoryName(exeLocation);

            string assemblyFolder = exeLocation.Replace(@"\", "/");




            xDoc = new XmlDocument();
            xDoc.Load(assemblyFolder + "/path_n.xml");
            path_n1 =  assemblyFolder;


            XmlElement root = xDoc.DocumentElement;
            // Only direct children of the root are checked, so a nested PATH_N1 is not updated;
            // with no match the file is saved with its text unchanged.
            foreach (XmlNode childnode in root)
            {

                if (childnode.Name == "PATH_N1")
                {

                    childnode.InnerText = path_n1;

                }

            }

            // Writing back to the same file keeps the stored path in step with where the assembly
            // currently lives.
            xDoc.Save(assemblyFolder + "/path_n.xml");




            return (path_n1);


        }


        [CommandMethod("UCMENU")]
        public void UCMENU()
        {

            // Path1 and Exel_N1 are not guarded, so an exception in either ends the command before
            // the form is created; only errors from Show are swallowed.
            Path1();

            Exel_N1();

            Form1 form = new Form1();
            try { form.Show(); } catch { }

        }







        public static void Exel_N1()
        {


            // New arrays are created on every call, replacing the earlier ones rather than
            // clearing them.
            sCONFIG_MAIN = new string[16, 11];

            sCONFIG = new string[11, 201, 11];
            sCONFIG3 = new string[11, 201, 11];
            sCONFIG4 = new string[16, 201, 11];
            sCONFIG5 = new string[11, 201, 11];

            sCONFIG_CONT = new string[16, 39, 7];
            sCONFIG_CONT2 = new string[39, 7];


            // New string arrays hold null, so every cell is set to "". The inclusive bounds 0..10,
            // 0..200 and 0..10 cover each index of the 11×201×11 arrays exactly once.
            for (int i = 0; i <= 10; i++)
            {
                for (int j = 0; j <= 200; j++)
                {

                    int ii2 = 0;

                    while (ii2 <= 10)
                    {

                        sCONFIG[i, j, ii2] = "";
                        sCONFIG3[i, j, ii2] = "";
                        sCONFIG5[i, j, ii2] = "";
                        ii2 += 1;

                    }

                }
            }

            // sCONFIG4 and sCONFIG_CONT have 16 rows in their first dimension, so they are filled
            // in this separate 0..15 loop.
            for (int i = 0; i <= 15; i++)
            {
                for (int j = 0; j <= 200; j++)
                {

                    int ii2 = 0;

                    while (ii2 <= 10)
                    {

                        sCONFIG4[i, j, ii2] = "";

                        ii2 += 1;

                    }

                }

                // For each of the 16 rows, fills the 39×7 slice of sCONFIG_CONT with indices 0..38
                // and 0..6.
                for (int j = 0; j <= 38; j++)
                {

                    int ii2 = 0;

                    while (ii2 <= 6)
                    {

                        sCONFIG_CONT[i, j, ii2] = "";

                        ii2 += 1;

                    }

                }



            }


            for (int j = 0; j <= 38; j++)
            {

                int ii2 = 0;

                while (ii2 <= 6)
                {

                    sCONFIG_CONT2[j, ii2] = "";

                    ii2 += 1;

                }

            }


            // Matches every process named EXCEL that the current user can see, whoever started it.
            // Kill can throw if a process has already exited or access is denied, and that
            // exception propagates to the caller.
            System.Diagnostics.Process[] myprocesses = System.Diagnostics.Process.GetProcessesByName("EXCEL");

            foreach (System.Diagnostics.Process myproc in myprocesses)
            {
                myproc.Kill();
            }



        }





        public static void DWGrun()
        {


            DWGDiagram();

            
        }



    }



}
