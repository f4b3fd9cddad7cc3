/*
 * Shows a small window where the user picks a .xlsm workbook and then builds the panel schemes
 * from it. The build button calls BlockConfigManager.Exel_N1 first and then Exel_Read, which loads
 * each worksheet into the BlockConfigManager static property named after the sheet. It then copies
 * the path and three sCONFIG cells into static fields, and runs BlockLayoutBuilder.Logic and
 * BlockConfigManager.DWGrun, in that order. The static form1 field and PrBar2 let other code move
 * the progress bar of the window that was created last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ExcelDataReader;

namespace App.Placeholders
{
    /// <summary>
    /// Главное окно: выбор файла конфигурации (.xlsm) и построение схем щита
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set by the constructor, so it always refers to the most recently constructed window.
        /// </summary>
        public static Form1 form1;

        public static string NameCab2 { get; set; }

        private TextBox textBox1;
        private Button button1;
        private Button button2;
        private ProgressBar progressBar1;

        public Form1()
        {
            form1 = this;

            Text = "Схемы щита управления";
            ClientSize = new System.Drawing.Size(480, 110);

            textBox1 = new TextBox { Left = 10, Top = 12, Width = 360 };
            button1 = new Button { Left = 380, Top = 10, Width = 90, Text = "Обзор..." };
            button2 = new Button { Left = 10, Top = 44, Width = 460, Text = "Построить схемы" };
            progressBar1 = new ProgressBar { Left = 10, Top = 78, Width = 460, Maximum = 100 };

            button1.Click += button1_Click;
            button2.Click += button2_Click;

            Controls.Add(textBox1);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(progressBar1);
        }

        public void PrBar2(int n)
        {
            // Values above Maximum are capped: 150 shows as 100.
            progressBar1.Value = Math.Min(n, progressBar1.Maximum);
            // Repaints at once, so progress shows even while a long build keeps the UI thread
            // busy.
            progressBar1.Refresh();
        }

        //Выбор файла конфигурации
        private void button1_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Файл конфигурации (*.xlsm)|*.xlsm";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBox1.Text = dialog.FileName;
                }
            }
        }

        //Построение схем по файлу конфигурации
        private void button2_Click(object sender, EventArgs e)
        {
            string path = textBox1.Text;

            if (path == "")
            {
                return;
            }

            // Exel_Read fills sCONFIG in place and uses each 2D array's current size as a minimum,
            // so whatever this call sets up must be in place before reading.
            BlockConfigManager.Exel_N1();
            Exel_Read(path);

            BlockConfigManager.path_Conf = path;
            // These cells are row 1, columns 4 and 5 of the worksheet named "sCONFIG.1".
            BlockConfigManager.sProj1 = BlockConfigManager.sCONFIG[1, 0, 3];
            BlockConfigManager.sProj2 = BlockConfigManager.sCONFIG[1, 0, 4];
            NameCab2 = BlockConfigManager.sCONFIG[1, 0, 1];

            BlockLayoutBuilder.Logic();
            BlockConfigManager.DWGrun();
        }

        /// <summary>
        /// Чтение книги конфигурации: лист с именем массива BlockConfigManager заполняет его,
        /// ячейка (строка r+1, столбец c+1) -> [r, c]; лист "sCONFIG.1" -> sCONFIG[1, r, c]
        /// </summary>
        public static void Exel_Read(string path)
        {
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    string sheet = reader.Name;
                    int n = -1;
                    // A numeric suffix after the last dot selects a slice: "sCONFIG.1" gives name
                    // "sCONFIG" and n = 1. "A.B" stays as it is with n = -1, and ".5" is not split
                    // because its dot is at index 0.
                    int dot = sheet.LastIndexOf('.');

                    if (dot > 0 && int.TryParse(sheet.Substring(dot + 1), out int n1))
                    {
                        sheet = sheet.Substring(0, dot);
                        n = n1;
                    }

                    List<string[]> rows = new List<string[]>();
                    int cols = 0;

                    while (reader.Read())
                    {
                        string[] row = new string[reader.FieldCount];

                        for (int c = 0; c < reader.FieldCount; c++)
                        {
                            object value = reader.GetValue(c);
                            // Empty cells become "". The invariant culture keeps a number such as
                            // 1.5 written with a dot whatever the machine's locale.
                            row[c] = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
                        }

                        rows.Add(row);
                        cols = Math.Max(cols, row.Length);
                    }

                    // The lookup is case-sensitive and matches only public static properties. A
                    // sheet with no matching property is still read in full, then skipped.
                    PropertyInfo property = typeof(BlockConfigManager).GetProperty(sheet, BindingFlags.Public | BindingFlags.Static);

                    if (property == null)
                    {
                        continue;
                    }

                    // Only suffixed sheets fill 3D arrays. Rows and columns past the array bounds
                    // are dropped, and if n is outside the first dimension the whole sheet is
                    // ignored.
                    if (property.PropertyType == typeof(string[,,]) && n >= 0)
                    {
                        string[,,] array3 = (string[,,])property.GetValue(null);

                        for (int r = 0; r < rows.Count && r < array3.GetLength(1) && n < array3.GetLength(0); r++)
                        {
                            for (int c = 0; c < rows[r].Length && c < array3.GetLength(2); c++)
                            {
                                array3[n, r, c] = rows[r][c];
                            }
                        }
                    }

                    // Only unsuffixed sheets replace 2D arrays. A suffixed sheet that names a 2D
                    // property changes nothing.
                    if (property.PropertyType == typeof(string[,]) && n < 0)
                    {
                        //Таблицы типов - по размеру листа, массивы Exel_N1 - не меньше своего размера
                        string[,] old = (string[,])property.GetValue(null);
                        int rows2 = rows.Count;

                        if (old != null)
                        {
                            // Example: an existing 10×5 array and a sheet of 3 rows × 8 columns
                            // give a 10×8 array, with the cells the sheet lacks set to "".
                            rows2 = Math.Max(rows2, old.GetLength(0));
                            cols = Math.Max(cols, old.GetLength(1));
                        }

                        string[,] array2 = new string[rows2, cols];

                        for (int r = 0; r < rows2; r++)
                        {
                            for (int c = 0; c < cols; c++)
                            {
                                array2[r, c] = "";

                                if (r < rows.Count && c < rows[r].Length)
                                {
                                    array2[r, c] = rows[r][c];
                                }
                            }
                        }

                        // The property gets a new array, so anyone still holding the old array no
                        // longer sees updates.
                        property.SetValue(null, array2);
                    }
                }
                while (reader.NextResult());
            }
        }
    }
}
