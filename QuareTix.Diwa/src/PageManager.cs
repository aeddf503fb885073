/*
 * Builds each page of the navigation as a view–presenter pair, keeps the presenters by page ID and
 * answers back/forward questions over a fixed order of page-class IDs. InitPages must run first
 * and only once: it fills both collections, and a second call would throw on the first duplicate
 * dictionary key. The event setters and SetProjekt then pass one delegate or one project to each
 * presenter registered at that moment. Navigation works on page classes: an ID is rounded down to
 * its multiple of 100 before it is looked up in the order list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.Diwa
{
    internal class PageManager
    {
        /// <summary>
        /// Holds every presenter created in InitPages, including the start page and the Bedarf
        /// sub-pages, which are not in the navigation order.
        /// </summary>
        private readonly Dictionary<PageID, AbstractPagePresenter> _pages = new Dictionary<PageID, AbstractPagePresenter>();
        /// <summary>
        /// Navigation order; a rounded ID is found here only if it equals one of these entries.
        /// </summary>
        private readonly List<PageID> _pageIDs = new List<PageID>();

        internal void InitPages(Projekt p)
        {
            // The start page is registered below but not listed here, so it takes no part in
            // previous/next navigation.
            _pageIDs.Add(PageID.Projektdaten);
            _pageIDs.Add(PageID.Berechnungsvariante);
            _pageIDs.Add(PageID.Bedarf);
            _pageIDs.Add(PageID.Systemtyp);
            _pageIDs.Add(PageID.Heizen);
            _pageIDs.Add(PageID.Speicher);


            // Each block wires a page the same way: create the view, create the presenter with its
            // ID and view, hand the presenter back to the view, then register it under its own ID.
            AbstractPageView view = new PageStartseiteView();
            AbstractPagePresenter pagePresenter = new PageStartseitePresenter(PageID.Startseite, view);         
            view.SetPresenter(pagePresenter);          
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageProjektdatenView();
            pagePresenter = new PageProjektdatenPresenter(PageID.Projektdaten, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageBerechnungsvarianteView();
            pagePresenter = new PageBerechnungsvariantePresenter(PageID.Berechnungsvariante, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);




            view = new PageBedarf_Normalverteilung_View();
            pagePresenter = new PageBedarf_Normalverteilung_Presenter(PageID.BedarfNormverteilung, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageBedarf_NormalverteilungAbweichend_View();
            pagePresenter = new PageBedarf_NormalverteilungAbweichend_Presenter(PageID.BedarfNormverteilungAbweichend, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);



            view = new PageBedarf_Komplex_View();
            pagePresenter = new PageBedarf_Komplex_Presenter(PageID.BedarfKomplex, view);
            // The Komplex page gets a second view, ZapfprofilTabelleView, bound to the same
            // presenter as the page view.
            ZapfprofilTabelleView zapfpView = new ZapfprofilTabelleView();
            (pagePresenter as PageBedarf_Komplex_Presenter).SetZapfprofilTabelleView(zapfpView);
            zapfpView.SetPresenter(pagePresenter as PageBedarf_Komplex_Presenter);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageBedarf_Seriell_View();
            pagePresenter = new PageBedarf_Seriell_Presenter(PageID.BedarfSeriell, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageBedarf_Tagesprofil_View();
            pagePresenter = new PageBedarf_Tagesprofil_Presenter(PageID.BedarfTagesprofil, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageSystemtypView();
            pagePresenter = new PageSystemtypPresenter(PageID.Systemtyp, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);


            view = new PageHeizenView();
            pagePresenter = new PageHeizenPresenter(PageID.Heizen, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);

            // The iteration-parameter window is created and attached to the Heizen presenter in
            // every run, though it is shown only in debug mode.
            IterationsparameterView iterationsParamView = new IterationsparameterView();
            iterationsParamView.SetPresenter(pagePresenter as PageHeizenPresenter);
            (pagePresenter as PageHeizenPresenter).SetIterationsParameterView(iterationsParamView);

            // The window is placed left of the main window: with the main window at Left 500 and
            // the window 300 wide it gets Left 200 and the same Top. It is filled from the project
            // passed to InitPages.
            if (DebugMode.IsActive)
            {
                iterationsParamView.Show();
                iterationsParamView.Left = GuiHelper.MainView.Left - iterationsParamView.Width;
                iterationsParamView.Top = GuiHelper.MainView.Top;
                iterationsParamView.DisplayData(DiwaCalculations.CalculationPreferences.SimParameters, p.Model.Heizen, p.Profile);
            }


            view = new PageSpeicherView();
            pagePresenter = new PageSpeicherPresenter(PageID.Speicher, view);
            view.SetPresenter(pagePresenter);
            _pages.Add(pagePresenter.ID, pagePresenter);
        }


        /// <summary>
        /// Throws KeyNotFoundException for an ID that InitPages did not register.
        /// </summary>
        internal AbstractPagePresenter GetPage(PageID id)
        {          
            return _pages[id];
        }

        /// <summary>
        /// Integer division rounds a sub-page ID to its class, so 305 gives 300, and the entry
        /// before that class is returned; class 0 is rejected. For the first entry the index
        /// becomes −1, which the list indexer rejects, so PreviousPageAvailable is the check for
        /// that case.
        /// </summary>
        internal PageID GetPreviousPageID(PageID id)
        {
            int idKlasse = ((int)id / 100) * 100;
            if (idKlasse == 0)
            {
                throw new ArgumentException("Invalid Page-ID");
            }
            return _pageIDs[_pageIDs.IndexOf((PageID)idKlasse) - 1];
        }

        /// <summary>
        /// Rounds to the class the same way and returns the following entry; NextPageAvailable
        /// compares with the last entry of the order list.
        /// </summary>
        internal PageID GetNextPageID(PageID id)
        {
            int idKlasse = ((int)id / 100) * 100;
            if (idKlasse == _pages.Count - 1)
            {
                throw new ArgumentException("Invalid Page-ID");
            }
            return _pageIDs[_pageIDs.IndexOf((PageID)idKlasse) + 1];
        }

        /// <summary>
        /// True unless the current page's class is the last navigation entry; a sub-page counts as
        /// its class.
        /// </summary>
        internal bool NextPageAvailable(PageID currentPageID)
        {
            return (int)_pageIDs.Last() != ((int)currentPageID / 100) * 100;           
        }

        internal bool PreviousPageAvailable(PageID currentPageID)
        {
            return (int)_pageIDs.First() != ((int)currentPageID / 100) * 100;           
        }


        /// <summary>
        /// Only presenters whose Active flag is set receive the call.
        /// </summary>
        internal void NotifySpeicherRemoved()
        {
           foreach(AbstractPagePresenter page in _pages.Values)
           {
                if (page.Active)
                {
                    page.SpeicherRemoved();
                }
           }
        }

        #region Events

        /// <summary>
        /// Write-only: assigns the same delegate to each registered presenter, as do the setters
        /// below.
        /// </summary>
        internal NewProjectEvent OnNewProject
        {
            set
            {
                foreach (AbstractPagePresenter page in _pages.Values)
                {
                    page.OnNewProject = value;
                }
            }
        }

        internal LoadProjectEvent OnLoadProject
        {
            set
            {
                foreach (AbstractPagePresenter page in _pages.Values)
                {
                    page.OnLoadProject = value;
                }
            }
        }

        internal UpdateStatusEvent OnUpdateStatus
        {
            set
            {
                foreach (AbstractPagePresenter page in _pages.Values)
                {
                    page.OnUpdateStatus = value;
                }
            }
        }

        internal UpdateDiagramEvent OnUpdateDiagram
        {
            set
            {
                foreach (AbstractPagePresenter page in _pages.Values)
                {
                    page.OnUpdateDiagram = value;
                }
            }
        }

        internal UpdateStatusEvent OnResetDiagramScaling
        {
            set
            {
                foreach (AbstractPagePresenter page in _pages.Values)
                {
                    page.OnResetDiagramScaling = value;
                }
            }
        }

        internal ForceUpdateViewEvent OnForceUpdateView
        {
            set
            {
                foreach (AbstractPagePresenter page in _pages.Values)
                {
                    page.OnForceUpdateView = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Hands the same project instance to each presenter that InitPages has added.
        /// </summary>
        internal void SetProjekt(Projekt p)
        {
            foreach (AbstractPagePresenter page in _pages.Values)
            {
                page.SetProjekt(p);
            }
        }
    }
}
