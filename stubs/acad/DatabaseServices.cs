// Stand-in of the AutoCAD .NET API (acdbmgd), namespace Autodesk.AutoCAD.DatabaseServices: an in-memory drawing
// database (block table, block definitions, block references, attributes, nested transactions, WblockCloneObjects,
// reading/saving the stand-in's plain XML drawing format). Not Autodesk's code; only what the plug-in calls,
// plus what reading, cloning and saving a drawing needs (BlockTable.Add, BlockTableRecord.Name set, Database.SaveAs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public enum DuplicateRecordCloning { Ignore = 1, Replace = 2 }

    public enum DwgVersion { Current = 0 }

    /// <summary>Identifies an object of a Database; carries its database so it can be resolved anywhere.</summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly Database database;
        private readonly long handle;

        internal ObjectId(Database database, long handle) { this.database = database; this.handle = handle; }

        public static ObjectId Null { get { return new ObjectId(); } }
        public Database Database { get { return database; } }
        internal long Handle { get { return handle; } }

        /// <summary>Returns the object (the same instance every time). Transactions are bookkeeping only here.</summary>
        public DBObject GetObject(OpenMode mode)
        {
            if (database == null) throw new Runtime.Exception("eNullObjectId");
            return database.GetById(this);
        }

        public bool Equals(ObjectId other) { return database == other.database && handle == other.handle; }
        public override bool Equals(object obj) { return obj is ObjectId && Equals((ObjectId)obj); }
        public override int GetHashCode() { return handle.GetHashCode(); }
        public static bool operator ==(ObjectId a, ObjectId b) { return a.Equals(b); }
        public static bool operator !=(ObjectId a, ObjectId b) { return !a.Equals(b); }
        public override string ToString() { return "(" + handle + ")"; }
    }

    public sealed class ObjectIdCollection : IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> ids = new List<ObjectId>();

        public int Add(ObjectId id) { ids.Add(id); return ids.Count - 1; }
        public int Count { get { return ids.Count; } }

        public IEnumerator<ObjectId> GetEnumerator() { return ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Records source id → clone id pairs made by WblockCloneObjects.</summary>
    public sealed class IdMapping : IDisposable
    {
        internal readonly Dictionary<ObjectId, ObjectId> Pairs = new Dictionary<ObjectId, ObjectId>();
        public void Dispose() { }
    }

    /// <summary>Base of every database object. Dispose never invalidates an object (resident objects live on).</summary>
    public abstract class DBObject : IDisposable
    {
        public ObjectId ObjectId { get; internal set; }
        public Database Database { get; internal set; }

        internal virtual void OnAddedToDatabase() { }
        public void Dispose() { }
    }

    public abstract class Entity : DBObject
    {
        /// <summary>A copy for WblockCloneObjects; mapBlock maps a source block definition id to the target's.</summary>
        internal abstract Entity CloneEntity(Func<ObjectId, ObjectId> mapBlock);
    }

    public class DBText : Entity
    {
        private string textString = "";

        public string TextString { get { return textString; } set { textString = value ?? ""; } }
        public Point3d Position { get; set; }

        internal override Entity CloneEntity(Func<ObjectId, ObjectId> mapBlock)
        {
            return new DBText { TextString = TextString, Position = Position };
        }
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; }
        public bool Constant { get; set; }

        internal override Entity CloneEntity(Func<ObjectId, ObjectId> mapBlock)
        {
            return new AttributeDefinition { Position = Position, TextString = TextString, Tag = Tag, Constant = Constant };
        }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; }

        public void SetAttributeFromBlock(AttributeDefinition definition, Matrix3d blockTransform)
        {
            Tag = definition.Tag;
            TextString = definition.TextString;
            Position = definition.Position.TransformBy(blockTransform);
        }

        internal override Entity CloneEntity(Func<ObjectId, ObjectId> mapBlock)
        {
            return new AttributeReference { Tag = Tag, TextString = TextString, Position = Position };
        }
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            AttributeCollection = new AttributeCollection(this);
        }

        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; set; }
        public AttributeCollection AttributeCollection { get; private set; }

        /// <summary>Name of the referenced block definition, exactly as stored.</summary>
        public string Name
        {
            get { return ((BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead)).Name; }
        }

        /// <summary>Scale 1 and rotation 0: the transform is a translation by Position.</summary>
        public Matrix3d BlockTransform { get { return new Matrix3d(Position.X, Position.Y, Position.Z); } }

        internal override void OnAddedToDatabase() { AttributeCollection.AddToDatabase(); }

        internal override Entity CloneEntity(Func<ObjectId, ObjectId> mapBlock)
        {
            var copy = new BlockReference(Position, mapBlock(BlockTableRecord));
            foreach (AttributeReference a in AttributeCollection.References)
                copy.AttributeCollection.AppendAttribute((AttributeReference)a.CloneEntity(mapBlock));
            return copy;
        }
    }

    /// <summary>The attribute references of one block reference, in the order they were appended.</summary>
    public sealed class AttributeCollection : IEnumerable<ObjectId>
    {
        private readonly BlockReference owner;
        private readonly List<AttributeReference> items = new List<AttributeReference>();

        internal AttributeCollection(BlockReference owner) { this.owner = owner; }

        internal IEnumerable<AttributeReference> References { get { return items; } }
        public int Count { get { return items.Count; } }

        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            items.Add(attribute);
            // A reference not yet in a database gets its attributes added together with it.
            return owner.Database == null ? ObjectId.Null : owner.Database.AddObject(attribute, owner.ObjectId);
        }

        internal void AddToDatabase()
        {
            foreach (AttributeReference a in items)
                if (a.Database == null) owner.Database.AddObject(a, owner.ObjectId);
        }

        public IEnumerator<ObjectId> GetEnumerator() { return items.Select(a => a.ObjectId).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The table of block definitions, layouts (*Model_Space, *Paper_Space) included.</summary>
    public sealed class BlockTable : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> records = new List<ObjectId>();

        /// <summary>Looks the name up ignoring case; throws Autodesk.AutoCAD.Runtime.Exception when missing.</summary>
        public ObjectId this[string name]
        {
            get
            {
                BlockTableRecord record = Find(name);
                if (record == null) throw new Runtime.Exception("eKeyNotFound: no block \"" + name + "\" in the BlockTable");
                return record.ObjectId;
            }
        }

        public bool Has(string name) { return Find(name) != null; }

        public ObjectId Add(BlockTableRecord record)
        {
            if (Database == null) throw new Runtime.Exception("eNoDatabase");
            if (Has(record.Name)) throw new Runtime.Exception("eDuplicateRecordName: " + record.Name);
            ObjectId id = Database.AddObject(record, ObjectId);
            records.Add(id);
            return id;
        }

        internal IEnumerable<BlockTableRecord> Records
        {
            get { return records.Select(id => (BlockTableRecord)Database.GetById(id)).ToList(); }
        }

        private BlockTableRecord Find(string name)
        {
            if (name == null) return null;
            return Records.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<ObjectId> GetEnumerator() { return records.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A block definition or a layout; enumerates the entities it owns, in insertion order.</summary>
    public sealed class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> entities = new List<ObjectId>();

        public static string ModelSpace { get { return "*Model_Space"; } }
        public static string PaperSpace { get { return "*Paper_Space"; } }

        public string Name { get; set; }

        public bool IsLayout
        {
            get
            {
                return string.Equals(Name, ModelSpace, StringComparison.OrdinalIgnoreCase)
                    || (Name ?? "").StartsWith(PaperSpace, StringComparison.OrdinalIgnoreCase);
            }
        }

        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new Runtime.Exception("eNoDatabase: the block table record is not in a database");
            ObjectId id = Database.AddObject(entity, ObjectId);
            entities.Add(id);
            return id;
        }

        internal void ClearEntities() { entities.Clear(); }

        public IEnumerator<ObjectId> GetEnumerator() { return entities.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Transactions nest; the innermost open one is the top. No undo: objects are changed in place
    /// and stay valid after Commit / Dispose (Dispose without Commit does not roll back).</summary>
    public sealed class TransactionManager
    {
        private readonly List<Transaction> open = new List<Transaction>();

        internal TransactionManager() { }

        public Transaction StartTransaction()
        {
            var t = new Transaction(this);
            open.Add(t);
            return t;
        }

        internal void End(Transaction t) { open.Remove(t); }
    }

    public sealed class Transaction : IDisposable
    {
        private readonly TransactionManager manager;
        private bool ended;

        internal Transaction(TransactionManager manager) { this.manager = manager; }

        /// <summary>Returns the same in-memory instance for the same id every time.</summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.GetObject(mode); }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }

        public void Commit() { End(); }
        public void Dispose() { End(); }

        private void End()
        {
            if (ended) return;
            ended = true;
            manager.End(this);
        }
    }

    public sealed class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        /// <param name="buildDefaultDrawing">true: start with an empty *Model_Space and *Paper_Space.</param>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager();
            Reset(buildDefaultDrawing);
        }

        public ObjectId BlockTableId { get; private set; }
        public TransactionManager TransactionManager { get; private set; }

        internal BlockTable BlockTable { get { return (BlockTable)GetById(BlockTableId); } }

        /// <summary>Empties the database: a new block table, with the two layouts if wanted.</summary>
        internal void Reset(bool withLayouts)
        {
            objects.Clear();
            var table = new BlockTable();
            BlockTableId = AddObject(table, ObjectId.Null);
            if (withLayouts) AddMissingLayouts();
        }

        internal void AddMissingLayouts()
        {
            foreach (string name in new[] { BlockTableRecord.ModelSpace, BlockTableRecord.PaperSpace })
                if (!BlockTable.Has(name)) BlockTable.Add(new BlockTableRecord { Name = name });
        }

        internal ObjectId AddObject(DBObject obj, ObjectId owner)
        {
            if (obj.Database != null) throw new Runtime.Exception("eAlreadyInDb");
            var id = new ObjectId(this, nextHandle++);
            obj.Database = this;
            obj.ObjectId = id;
            objects.Add(id.Handle, obj);
            obj.OnAddedToDatabase();
            return id;
        }

        internal DBObject GetById(ObjectId id)
        {
            DBObject obj;
            if (id.Database != this || !objects.TryGetValue(id.Handle, out obj))
                throw new Runtime.Exception("eInvalidObjectId " + id);
            return obj;
        }

        /// <summary>Loads a drawing in the stand-in's XML format (replaces this database's contents).</summary>
        public void ReadDwgFile(string fileName, FileShare shareOption, bool allowCPConversion, string password)
        {
            DrawingFile.Read(this, fileName);
        }

        /// <summary>Saves in the stand-in's XML format.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            DrawingFile.Write(this, fileName);
        }

        /// <summary>Deep-copies the block definitions among ids (and the definitions they reference) into this
        /// database's block table. Layout records (*Model_Space, *Paper_Space*) are skipped, so this database's
        /// layouts are never touched. Replace: a definition with the same name keeps its id and gets the new contents.</summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mappingObject,
            DuplicateRecordCloning cloning, bool deferTranslation)
        {
            if (id != BlockTableId) throw new Runtime.Exception("eWrongObjectType: the owner must be this database's BlockTableId");
            foreach (ObjectId source in identifiers)
            {
                var record = source.GetObject(OpenMode.ForRead) as BlockTableRecord;
                if (record == null) throw new Runtime.Exception("eNotApplicable: the stand-in clones block table records only");
                if (!record.IsLayout) CloneRecord(record, mappingObject, cloning);
            }
        }

        private ObjectId CloneRecord(BlockTableRecord source, IdMapping map, DuplicateRecordCloning cloning)
        {
            ObjectId done;
            if (map.Pairs.TryGetValue(source.ObjectId, out done)) return done;

            BlockTableRecord target = BlockTable.Has(source.Name)
                ? (BlockTableRecord)GetById(BlockTable[source.Name]) : null;
            if (target != null && cloning != DuplicateRecordCloning.Replace)
            {
                map.Pairs[source.ObjectId] = target.ObjectId;
                return target.ObjectId;
            }
            if (target == null)
            {
                target = new BlockTableRecord { Name = source.Name };
                BlockTable.Add(target);
            }
            else
            {
                target.ClearEntities();
            }
            map.Pairs[source.ObjectId] = target.ObjectId;

            foreach (ObjectId entityId in source)
            {
                var entity = (Entity)entityId.GetObject(OpenMode.ForRead);
                Entity copy = entity.CloneEntity(
                    blockId => CloneRecord((BlockTableRecord)blockId.GetObject(OpenMode.ForRead), map, cloning));
                map.Pairs[entityId] = target.AppendEntity(copy);
            }
            return target.ObjectId;
        }

        public void Dispose() { }
    }
}
