// Stand-in of the AutoCAD .NET API (acdbmgd), namespace Autodesk.AutoCAD.Geometry: a 3-D point and a
// translation-only matrix. Not Autodesk's code; only what the plug-in calls.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        private readonly double x, y, z;

        public Point3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }

        /// <summary>0 = X, 1 = Y, 2 = Z.</summary>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return x;
                    case 1: return y;
                    case 2: return z;
                    default: throw new System.ArgumentOutOfRangeException("index");
                }
            }
        }

        public double GetCoordinate(int index) { return this[index]; }

        public Point3d TransformBy(Matrix3d m)
        {
            return new Point3d(x + m.OffsetX, y + m.OffsetY, z + m.OffsetZ);
        }
    }

    /// <summary>Only translations are modelled (block references have scale 1 and rotation 0).</summary>
    public struct Matrix3d
    {
        internal Matrix3d(double dx, double dy, double dz) : this() { OffsetX = dx; OffsetY = dy; OffsetZ = dz; }

        internal double OffsetX { get; private set; }
        internal double OffsetY { get; private set; }
        internal double OffsetZ { get; private set; }
    }
}
