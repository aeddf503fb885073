/*
 * Connects a diagram view to a DiagramBuilder: each user request (navigation, zoom, reset, legend
 * click, resize) changes the builder's state and then redraws through UpdateView. SetProjekt must
 * come before these requests, because it creates the builder and the message collection they use.
 * The zoom level is kept here and pushed back to the view on every update.
 */
using QuareTix.DiwaCalculations;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
	class DiagrammPresenter
	{
		#region Felder

		private readonly IDiagrammView _view;

		private Projekt _projekt;
		private Profile _profile;
		private Meldungen _meldungen;

		private DiagramBuilder _diagramm;

		private int _zoom;
		private bool _dataValid;

		#endregion Felder

		#region Konstruktor

		internal DiagrammPresenter(IDiagrammView view)
		{
			_view = view;
			// Zoom level 10 is also what ResetScalingRequest restores.
			_zoom = 10;
			_dataValid = false;

			_diagramm = null;

			_meldungen = null;
		}

		#endregion Konstruktor

		#region Methoden

		internal void ResumeEvents()
		{
			_view.ResumeEvents();
		}

		internal void SuspendEvents()
		{
			_view.SuspendEvents();
		}
	
		internal void SetProjekt(Projekt p)
		{
			_projekt = p;
			_profile = p.Profile;
			_diagramm = new DiagramBuilder(p);
			_meldungen = new Meldungen(_projekt);
		}
		
		internal void UpdateView(bool dataValid)
		{
			_dataValid = dataValid;
			UpdateView();
		}

		internal void UpdateView()
		{
			// Nothing is drawn before a project is set or while its calculation step is undefined.
			if (_profile == null)
				return;
			if (_profile.Berechnungsschritt == Berechnungsschritt.NichtDefiniert)
				return;

			// View events stay suspended while the diagram, legend, messages and hints are
			// replaced, and resume at the end.
			_view.SuspendEvents();

			_view.SetDiagram(_diagramm.GetBitmap(_view.ImageSize, _dataValid));
			_view.SetLegende(_diagramm.GetLegende(_view.LegendeWidth));
			_meldungen.CollectMeldungen();
			_view.SetMeldungen(_meldungen);

			// The fast step size is divided by 60 with integer division, so 900 gives "15"
			// followed by the minute abbreviation; the same text serves both directions.
			string minuten = (_diagramm.NavigationFastStepSize / 60).ToString() + " " + Resources.rs_Abk_Minute_Min;
			_view.SetNavigationHints(minuten, minuten);
			_view.ZoomStufe = _zoom;
			_view.ResumeEvents();
		}

		internal void ResizeRequest()
		{
			UpdateView();
		}

		internal void ResetScalingRequest()
		{
			_diagramm.ResetScaling();
			_zoom = 10;
			UpdateView();
		}

		internal void MoveBackRequest()
		{
			_diagramm.MoveBack();
			UpdateView();
		}

		internal void MoveFastBackRequest()
		{
			_diagramm.MoveFastBack();
			UpdateView();
		}

        internal void SkalierungZeitachseChangedRequest(int stufe)
        {
            _zoom = stufe;
            _diagramm.SetRange(stufe);
            UpdateView();
        }

		internal void MoveForwardRequest()
		{
			_diagramm.MoveForward();
			UpdateView();
		}

		internal void MoveFastForwardRequest()
		{
			_diagramm.MoveFastForward();
			UpdateView();
		}

		internal void LegendeMouseClickRequest(int x, int y)
		{
			// Redraws only when the click hit a legend entry.
			if (_diagramm.ChangeDatenreiheVisible(x, y))
				UpdateView();
		}

		internal int NrHintLines
		{
			get { return _diagramm.NrTooltipLines; }
		}

		internal void DrawHintRequest(DrawToolTipEventArgs e, Point mousePos)
		{
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			e.DrawBackground();
			e.DrawBorder();
			_diagramm.DrawTooltip(e.Graphics, mousePos.X);
		}

		#endregion Methoden
	}
}
