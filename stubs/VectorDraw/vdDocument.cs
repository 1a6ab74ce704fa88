// Stand-in for the VectorDraw control's document objects (VDProLib5.vdDocument and its entities),
// which can't be had here. Only the members EsriBkgrnd calls; each entity keeps what it was given
// and the name of the layer that was active when it was added. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace VDProLib5
{
    public enum VdConstHorJust
    {
        VdTextJustifyLeft,
        VdTextJustifyCenter,
        VdTextJustifyRight
    }

    public enum VdConstXPropType
    {
        VdXPropTypeCharacter
    }

    public class vdDocument
    {
        internal vdDocument(Action afterAddEntity)
        {
            Entities = new vdEntities(this, afterAddEntity);
        }

        public vdLayers Layers { get; } = new vdLayers();

        public vdEntities Entities { get; }

        /// <summary>The name of the layer that entities are added to.</summary>
        public string ActiveLayer { get; set; }
    }

    public class vdLayers
    {
        public readonly List<string> Names = new List<string>();

        public void Add(string name)
        {
            if (!Names.Contains(name)) Names.Add(name);
        }
    }

    public class vdEntities
    {
        private readonly vdDocument document;
        private readonly Action afterAddEntity;
        private readonly List<vdFigure> items = new List<vdFigure>();

        internal vdEntities(vdDocument document, Action afterAddEntity)
        {
            this.document = document;
            this.afterAddEntity = afterAddEntity;
        }

        public int Count => items.Count;

        public vdFigure this[int index] => items[index];

        /// <param name="Point">The point's coordinates, an array of x and y.</param>
        public vdPoint AddPoint(object Point) => Add(new vdPoint { Point = Point });

        /// <param name="VertexList">An array of vertices, each an array of x and y.</param>
        public vdPolyline AddPolyLine(object VertexList) => Add(new vdPolyline { VertexList = VertexList });

        public vdText AddText(string TextString, object InsPoint, double Height) => Add(new vdText { TextString = TextString, InsPoint = InsPoint, Height = Height });

        private T Add<T>(T figure) where T : vdFigure
        {
            figure.Layer = document.ActiveLayer;
            items.Add(figure);
            afterAddEntity();
            return figure;
        }
    }

    public abstract class vdFigure
    {
        public vdXProperties XProperties { get; } = new vdXProperties();

        /// <summary>The name of the layer that was active when the entity was added.</summary>
        public string Layer { get; internal set; }
    }

    public class vdPoint : vdFigure
    {
        public object Point { get; internal set; }
    }

    public class vdPolyline : vdFigure
    {
        public object VertexList { get; internal set; }
    }

    public class vdText : vdFigure
    {
        public string TextString { get; internal set; }
        public object InsPoint { get; internal set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public VdConstHorJust HorJustify { get; set; }
    }

    public class vdXProperties
    {
        public readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        public void AddXProperty(string Name, VdConstXPropType Type, object Value)
        {
            Items.Add(new KeyValuePair<string, object>(Name, Value));
        }
    }
}
