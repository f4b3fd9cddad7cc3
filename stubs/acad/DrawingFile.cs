// Stand-in of AutoCAD's drawing file I/O: reads and writes the stand-in's plain XML drawing format
// (<drawing>, <block name>, <attdef tag text constant>, <insert name x y z>, <attrib tag text>). Not Autodesk's code;
// the real DWG format is not supported.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Reads a drawing from XML in two passes: every block is created first, then each block is
    /// filled with attribute definitions and references, so an insert may name a block that comes
    /// later in the file. Write puts the same elements back out in order. Unlike AutoCAD's own
    /// drawing files, which keep every entity and its properties, this class keeps only attribute
    /// definitions and block references.
    /// </summary>
    internal static class DrawingFile
    {
        public static void Read(Database db, string fileName)
        {
            var xml = new XmlDocument();
            xml.Load(fileName); // throws if the file is missing or not XML
            XmlElement root = xml.DocumentElement;
            if (root == null || root.Name != "drawing")
                throw new Runtime.Exception("eBadDwgHeader: " + fileName + " is not a drawing (<drawing> root expected)");

            db.Reset(false);
            BlockTable table = db.BlockTable;
            var blocks = new List<KeyValuePair<XmlElement, BlockTableRecord>>();
            foreach (XmlElement element in Children(root, "block"))
            {
                var record = new BlockTableRecord { Name = Text(element, "name") };
                table.Add(record);
                blocks.Add(new KeyValuePair<XmlElement, BlockTableRecord>(element, record));
            }
            db.AddMissingLayouts();

            foreach (var block in blocks)
            {
                foreach (XmlElement element in block.Key.ChildNodes.OfType<XmlElement>())
                {
                    if (element.Name == "attdef")
                    {
                        block.Value.AppendEntity(new AttributeDefinition
                        {
                            Tag = Text(element, "tag"),
                            TextString = Text(element, "text"),
                            Constant = Text(element, "constant") == "1",
                        });
                    }
                    else if (element.Name == "insert")
                    {
                        string name = Text(element, "name");
                        if (!table.Has(name))
                            throw new Runtime.Exception("eKeyNotFound: " + fileName + ": <insert> of undefined block \"" + name + "\"");
                        // Each reference is rebuilt from its position only. AutoCAD's
                        // BlockReference also has a scale and a rotation that its drawing files
                        // keep, but this class neither reads nor writes them.
                        var reference = new BlockReference(
                            new Point3d(Number(element, "x"), Number(element, "y"), Number(element, "z")), table[name]);
                        block.Value.AppendEntity(reference);
                        foreach (XmlElement attrib in Children(element, "attrib"))
                            reference.AttributeCollection.AppendAttribute(
                                new AttributeReference { Tag = Text(attrib, "tag"), TextString = Text(attrib, "text") });
                    }
                }
            }
        }

        /// <summary>Writes the block definitions first, then *Model_Space, then the paper space layouts.</summary>
        public static void Write(Database db, string fileName)
        {
            List<BlockTableRecord> records = db.BlockTable.Records.ToList();
            System.Func<BlockTableRecord, bool> isModel = r =>
                string.Equals(r.Name, BlockTableRecord.ModelSpace, System.StringComparison.OrdinalIgnoreCase);
            IEnumerable<BlockTableRecord> ordered = records.Where(r => !r.IsLayout)
                .Concat(records.Where(isModel))
                .Concat(records.Where(r => r.IsLayout && !isModel(r)));

            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartElement("drawing");
                foreach (BlockTableRecord record in ordered)
                {
                    w.WriteStartElement("block");
                    w.WriteAttributeString("name", record.Name);
                    foreach (ObjectId id in record)
                    {
                        var attdef = id.GetObject(OpenMode.ForRead) as AttributeDefinition;
                        var reference = id.GetObject(OpenMode.ForRead) as BlockReference;
                        if (attdef != null)
                        {
                            w.WriteStartElement("attdef");
                            w.WriteAttributeString("tag", attdef.Tag ?? "");
                            w.WriteAttributeString("text", attdef.TextString);
                            w.WriteAttributeString("constant", attdef.Constant ? "1" : "0");
                            w.WriteEndElement();
                        }
                        else if (reference != null)
                        {
                            w.WriteStartElement("insert");
                            w.WriteAttributeString("name", reference.Name);
                            w.WriteAttributeString("x", Format(reference.Position.X));
                            w.WriteAttributeString("y", Format(reference.Position.Y));
                            w.WriteAttributeString("z", Format(reference.Position.Z));
                            foreach (AttributeReference attrib in reference.AttributeCollection.References)
                            {
                                w.WriteStartElement("attrib");
                                w.WriteAttributeString("tag", attrib.Tag ?? "");
                                w.WriteAttributeString("text", attrib.TextString);
                                w.WriteEndElement();
                            }
                            w.WriteEndElement();
                        }
                        // Other entities have no representation in the format and are not saved.
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        private static IEnumerable<XmlElement> Children(XmlElement parent, string name)
        {
            return parent.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name).ToList();
        }

        private static string Text(XmlElement element, string attribute)
        {
            return element.GetAttribute(attribute); // "" when absent
        }

        private static double Number(XmlElement element, string attribute)
        {
            string text = element.GetAttribute(attribute);
            return text.Length == 0 ? 0 : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static string Format(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
