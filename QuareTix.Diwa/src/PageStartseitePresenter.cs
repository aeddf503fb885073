/*
 * Start-page presenter that fills the whole client area, shows no diagram and needs no defined
 * demand. On activation it passes the recent-projects list from the options to the view. It
 * forwards new-project and open requests to the base handlers, with an empty path for a plain open
 * and the given path for a recent project.
 */
namespace QuareTix.Diwa {
    using System;

    using Common.UnitConversion;

    using DiwaCalculations;

    internal class PageStartseitePresenter : AbstractPagePresenter {

        public PageStartseitePresenter(PageID id, IAbstractPageView view)
            : base(id, view) {
        }

        IPageStartseiteView _view => View as IPageStartseiteView;

        public override Berechnungsschritt DiagramVisible => Berechnungsschritt.NichtDefiniert;

        public override Boolean BrauchtDefiniertenBedarf => false;

        public override Boolean WholeClientArea => true;

        protected override void ActivateInternal() => _view.LetzteProjekte = Preferences.Options.LetzteProjekte;

        public void NewProjectRequest() => OnNewProject();

        public void LoadProjectRequest() => OnLoadProject(String.Empty);

        public void OpenProjectRequest(String path) => OnLoadProject(path);
    }
}
