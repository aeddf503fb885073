/*
 * Base for page presenters. It binds one view to the current project, reaches the model, heating
 * data, calculations and profile through that project, and exposes callback delegates that the
 * hosting code assigns. Activate and Deactivate bracket a page's visible life and call the virtual
 * ActivateInternal and DeactivateInternal hooks. LockUI and UnlockUI nest around the view's event
 * counter. SetProjekt has to run before Activate, because activation writes into the project's
 * profile.
 */
namespace QuareTix.Diwa
{
    using DiwaCalculations;

    internal abstract class AbstractPagePresenter
    {
        /// <summary>
        /// True only while Activate runs, so a Deactivate reached from inside activation skips
        /// DeactivateInternal.
        /// </summary>
        private bool _activating = false;

        public PageID ID { get; private set; }

        public abstract bool BrauchtDefiniertenBedarf { get; }

        public bool Active { get; private set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// True from SetProjekt until the end of the next Activate, so ActivateInternal can
        /// recognise the first visit after a project is set.
        /// </summary>
        protected bool FirstVisit { get; private set; }

        protected Projekt _projekt { get; private set; }

        /// <summary>
        /// These shortcuts all read through _projekt and fail until SetProjekt has been called.
        /// </summary>
        protected Model _model { get { return _projekt.Model; } }

        protected Heizen _heizen { get { return _projekt.Model.Heizen; } }

        protected Berechnungen _berechnungen { get { return _projekt.Berechnungen; } }

        protected Profile _profile { get { return _projekt.Profile; } }

        public IAbstractPageView View { get; private set; }

        public NewProjectEvent OnNewProject { get; set; }

        public LoadProjectEvent OnLoadProject { get; set; }

        public UpdateDiagramEvent OnUpdateDiagram { get; set; }

        public UpdateStatusEvent OnUpdateStatus { get; set; }

        public UpdateStatusEvent OnResetDiagramScaling { get; set; }

        public ForceUpdateViewEvent OnForceUpdateView { get; set; }

        public abstract Berechnungsschritt DiagramVisible { get; }


        public void SetProjekt(Projekt p)
        {
            _projekt = p;
            FirstVisit = true;
        }

        public virtual void SpeicherRemoved()
        {
        }

        /// <summary>
        /// Each LockUI needs a matching UnlockUI, because the view allows events only when its
        /// counter is back at zero.
        /// </summary>
        public void LockUI()
        {
            View.SuspendEvents();
        }

        public void UnlockUI()
        {
            View.ResumeEvents();
        }

        public AbstractPagePresenter(PageID id, IAbstractPageView view)
        {
            this.ID = id;

            this.View = view;
        }

        public virtual bool BerichtAktiv { get { return false; } }

        public virtual bool WholeClientArea { get { return false; } }

        public void Activate()
        {
            _activating = true;

            _profile.Berechnungsschritt = DiagramVisible;

            this.Active = true;

            this.Disabled = false;

            View.Init();

            // Lowers the view's event counter by one; a new view starts at one, so this is what
            // first lets its events through.
            View.ResumeEvents();

            ActivateInternal();

            this.FirstVisit = false;

            _activating = false;
        }

        protected virtual void ActivateInternal()
        {
        }

        public void Deactivate()
        {
            // DeactivateInternal is skipped for a disabled page and during activation; the view is
            // still suspended and cleaned up either way.
            if (!_activating && !this.Disabled)
            {
                DeactivateInternal();
            }

            View.SuspendEvents();

            View.Cleanup();

            this.Active = false;

            OnUpdateStatus();
        }

        protected virtual void DeactivateInternal()
        {
        }

        public virtual void ReadDataFromView()
        {
        }

        public virtual void UpdateView()
        {
        }
    }
}
