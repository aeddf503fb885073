/*
 * Base user control for pages. Init and Cleanup forward to virtual hooks that the presenter calls,
 * and a nesting counter decides whether derived views may react to their control events.
 */
namespace QuareTix.Diwa
{
    using System.Windows.Forms;

    internal partial class AbstractPageView : UserControl, IAbstractPageView
    {
        protected AbstractPagePresenter _abstractPresenter;

        public UserControl AsUserControl { get { return this; } }

        /// <summary>
        /// Starts at one, so events stay blocked until the first ResumeEvents; each SuspendEvents
        /// raises it and each ResumeEvents lowers it. Example: a new view is at 1, ConfigureGui
        /// goes to 2 and back to 1, Activate brings it to 0, LockUI to 1, UnlockUI to 0.
        /// </summary>
        private int _eventsAllowedCounter = 1;

        internal AbstractPageView()
        {
            InitializeComponent();
        }

        public void Init()
        {
            InitInternal();
        }

        protected virtual void InitInternal()
        {
        }

        public void Cleanup()
        {
            CleanupInternal();
        }

        protected virtual void CleanupInternal()
        {
        }

        public void ConfigureGui()
        {
            SuspendEvents();
            GuiHelper.ConfigureFrame(this);
            this.BackColor = System.Drawing.Color.White;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            ResumeEvents();
        }

        internal void SetPresenter(AbstractPagePresenter presenter)
        {
            _abstractPresenter = presenter;
        }

        protected virtual void SuspendEventsInternal()
        {
        }

        public void SuspendEvents()
        {
            _eventsAllowedCounter++;
            SuspendEventsInternal();
        }

        protected virtual void ResumeEventsInternal()
        {
        }

        public void ResumeEvents()
        {
            _eventsAllowedCounter--;
            ResumeEventsInternal();
        }

        /// <summary>
        /// Only exactly zero counts, so unbalanced Suspend and Resume calls leave events blocked.
        /// </summary>
        protected bool EventsAllowed { get { return (_eventsAllowedCounter == 0); } }

        private void AbstractPageView_Resize(object sender, System.EventArgs e)
        {
            // Scrolls back to the top left whenever the page is resized.
            this.AutoScrollPosition = new System.Drawing.Point(0, 0);
        }
    }
}
