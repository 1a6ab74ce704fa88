// Stand-in for ArcGIS Engine's geodatabase library (ESRI.ArcGIS.Geodatabase), which can't be had
// here. Only the members that CyteTia and EsriBkgrnd call. A table is an ESRI shapefile, read with
// NetTopologySuite.IO.Esri.Shapefile; its rows are features.
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSpatialRelEnum
    {
        esriSpatialRelIntersects
    }

    public interface IClass
    {
    }

    public interface IRowBuffer
    {
    }

    public interface IObject : IRow
    {
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
    }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }

    public class Field : IField
    {
        internal Field(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Fields : IFields
    {
        private readonly Field[] fields;

        internal Fields(IEnumerable<string> names)
        {
            fields = names.Select(name => new Field(name)).ToArray();
        }

        public int FieldCount => fields.Length;

        public IField get_Field(int Index) => fields[Index];

        /// <summary>The index of the field, ignoring case, or -1 when there is none.</summary>
        public int FindField(string Name) => Array.FindIndex(fields, f => string.Compare(f.Name, Name, true) == 0);
    }

    /// <summary>A shapefile's records: each a shape and its attribute values.</summary>
    public class Table : ITable
    {
        private readonly List<KeyValuePair<Nts.Geometry, object[]>> records = new List<KeyValuePair<Nts.Geometry, object[]>>();

        internal Table(string shapefile)
        {
            using (var reader = Shapefile.OpenRead(shapefile))
            {
                TableFields = new Fields(reader.Fields.Select(f => f.Name));
                while (reader.Read(out bool deleted))
                {
                    if (!deleted)
                        records.Add(new KeyValuePair<Nts.Geometry, object[]>(reader.Geometry, reader.Fields.Select(f => f.Value ?? DBNull.Value).ToArray()));
                }
            }
            // A .prj beside the shapefile names its spatial reference: the first name in its text.
            string prj = Path.ChangeExtension(shapefile, ".prj");
            Match name = File.Exists(prj) ? Regex.Match(File.ReadAllText(prj), "\\[\\s*\"([^\"]*)\"") : Match.Empty;
            SpatialReference = new SpatialReference(name.Success ? name.Groups[1].Value : "Unknown");
        }

        internal Fields TableFields { get; }

        internal ISpatialReference SpatialReference { get; }

        internal Nts.Envelope Extent
        {
            get
            {
                var extent = new Nts.Envelope();
                foreach (var record in records) extent.ExpandToInclude(record.Key.EnvelopeInternal);
                return extent;
            }
        }

        public int FindField(string Name) => TableFields.FindField(Name);

        public int RowCount(IQueryFilter QueryFilter) => Selected(QueryFilter).Count();

        /// <summary>Each row is a feature of its own, so recycling or not, a row may be kept.</summary>
        public ICursor Search(IQueryFilter QueryFilter, bool Recycling) => new Cursor(Selected(QueryFilter)
            .Select(r => (IRow)new Feature(TableFields, GeometryBase.FromNts(r.Key, SpatialReference), (object[])r.Value.Clone())).GetEnumerator());

        private IEnumerable<KeyValuePair<Nts.Geometry, object[]>> Selected(IQueryFilter filter)
        {
            return filter == null ? records : records.Where(((QueryFilter)filter).Predicate(this));
        }
    }

    internal class Cursor : ICursor
    {
        private readonly IEnumerator<IRow> rows;

        internal Cursor(IEnumerator<IRow> rows)
        {
            this.rows = rows;
        }

        public IRow NextRow() => rows.MoveNext() ? rows.Current : null;
    }

    /// <summary>A row of a shapefile's table; a value is DBNull where the field is empty.</summary>
    internal class Feature : IFeature
    {
        private readonly object[] values;

        internal Feature(IFields fields, IGeometry shape, object[] values)
        {
            Fields = fields;
            Shape = shape;
            this.values = values;
        }

        public object this[int Index]
        {
            get => values[Index];
            set => values[Index] = value;
        }

        public IFields Fields { get; }

        public IGeometry Shape { get; set; }
    }

    /// <summary>
    /// Evaluates one form of where clause, the one CyteTia.search writes:
    /// UPPER("field") Like 'pattern', with % and _ as wildcards and '' for a quote.
    /// </summary>
    public class QueryFilter : IQueryFilter
    {
        private static readonly Regex UpperLike = new Regex("^\\s*UPPER\\(\"(?<field>[^\"]+)\"\\)\\s+Like\\s+'(?<pattern>(?:[^']|'')*)'\\s*$", RegexOptions.IgnoreCase);

        public string WhereClause { get; set; }

        internal virtual Func<KeyValuePair<Nts.Geometry, object[]>, bool> Predicate(Table table)
        {
            if (string.IsNullOrEmpty(WhereClause)) return r => true;
            Match clause = UpperLike.Match(WhereClause);
            if (!clause.Success)
                throw new COMException("The stand-in evaluates only UPPER(\"field\") Like '...': " + WhereClause);
            int field = table.FindField(clause.Groups["field"].Value);
            if (field < 0)
                throw new COMException("No field " + clause.Groups["field"].Value);
            var like = new Regex("^" + Regex.Escape(clause.Groups["pattern"].Value.Replace("''", "'")).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.Singleline);
            return r => !(r.Value[field] is DBNull) && like.IsMatch(Convert.ToString(r.Value[field]).ToUpper());
        }
    }

    /// <summary>Keeps the rows whose shape intersects its geometry, and meet its where clause.</summary>
    public class SpatialFilter : QueryFilter, ISpatialFilter
    {
        public IGeometry Geometry { get; set; }

        public esriSpatialRelEnum SpatialRel { get; set; }

        internal override Func<KeyValuePair<Nts.Geometry, object[]>, bool> Predicate(Table table)
        {
            var where = base.Predicate(table);
            var area = ((GeometryBase)Geometry)?.ToNts();
            return r => where(r) && (area == null || r.Key.Intersects(area));
        }
    }
}
