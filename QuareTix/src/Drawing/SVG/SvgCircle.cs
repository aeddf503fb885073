/*
 * Defines the circle, line and text elements of the SVG model. Each returns its fixed node name
 * from GetNodeName and starts with non-null geometry. ModelDrawingContext fills these fields and
 * adds the elements to its SvgFile.
 */
namespace QuareTix.Drawing.SVG
{
    public class SvgCircle: SvgElement
    {
        public DrawingPoint		Position;
        /// <summary>
        /// Radius stays 0 until set; ModelDrawingContext.DrawCircle sets it together with the
        /// position.
        /// </summary>
        public double			Radius;

        public const string NodeName = "circle";

        public SvgCircle()
        {
            Position = new DrawingPoint();
            Radius = 0.0;
        }

	    public override string GetNodeName()
	    {
		    return NodeName;
	    }
    }

    public class SvgLine  : SvgElement
    {
	    public const string NodeName = "line";

	    public DrawingPoint StartPoint{ get; set; }
		public DrawingPoint EndPoint { get; set; }


        public SvgLine()
        {
            StartPoint = new DrawingPoint();
            EndPoint = new DrawingPoint();
        }

	    public override string GetNodeName()
	    {
		    return NodeName;
	    }
    }

    public class SvgText : SvgElement
    {
	    public const string NodeName = "text";

	    public float Rotation;

        public string Text { get; set; }
		public DrawingPoint Position { get; set; }

        public SvgText()
        {
            Text = "";
            Position = new DrawingPoint(0.0, 0.0);
            // The backing fields start at the same defaults that their getters substitute for an
            // empty string.
            _textAnchor = "start";
            _alignmentBasement = "auto";
            Rotation = 0.0F;
        }

	    public override string GetNodeName()
	    {
		    return NodeName;
	    }

        string _textAnchor;
        string _alignmentBasement;

        /// <summary>
        /// An empty value reads back as "start", but null is returned unchanged because it does not
        /// equal string.Empty.
        /// </summary>
        public string TextAnchor
        {
            get
            {
                if (_textAnchor == string.Empty)
                    return "start";
                return _textAnchor;
            }
            set { _textAnchor = value; }
        }

        /// <summary>
        /// Same rule as TextAnchor, with "auto" as the fallback.
        /// </summary>
        public string AlignmentBasement
        {
            get
            {
                if (_alignmentBasement == string.Empty)
                    return "auto";
                return _alignmentBasement;
            }
            set { _alignmentBasement = value; }
        }
    }
}
