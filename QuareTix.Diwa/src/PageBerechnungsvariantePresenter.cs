/*
 * Backs the page where the user picks a calculation variant and sets the demand options for the
 * normal distribution. On activation it snapshots the model. On deactivation it reads the view
 * back and invalidates the project's calculation results if the model now differs from that
 * snapshot. Variant changes come from the view's button handlers through
 * BerechnungsvarianteChangedRequest, which applies them at once rather than at deactivation.
 */
using System;
using QuareTix.Common;
using QuareTix.DiwaCalculations;
using System.Collections.Generic;

namespace QuareTix.Diwa
{
    class PageBerechnungsvariantePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Baseline for the change check in DeactivateInternal. ActivateInternal must run first
        /// because that comparison dereferences this field.
        /// </summary>
        Model _initialModel = null;

        public override Berechnungsschritt DiagramVisible => Berechnungsschritt.NichtDefiniert;

        //***********************************************************************************

        IPageBerechnungsvarianteView _view => View as IPageBerechnungsvarianteView;

        public override bool BrauchtDefiniertenBedarf => false;

        public PageBerechnungsvariantePresenter(PageID id, IAbstractPageView view)
            : base(id, view)
        { }

        //***********************************************************************************

        protected override void ActivateInternal()
        {
            // A separate copy is needed so that edits made to _model while the page is open do not
            // also alter the baseline.
            _initialModel = new Model(null);
            _model.CopyTo(_initialModel);

            UpdateView();
        }

        protected override void DeactivateInternal()
        {
            // The view must be read back before the comparison, or radio-button and checkbox edits
            // made on this page would never count as a change.
            ReadDataFromView();

            // The comparison also sees a variant chosen on this page, since
            // BerechnungsvarianteChangedRequest has already written it into _model.
            if (!_initialModel.Equals(_model))
            {
                // Berechnungen mit der Berechnungsvariante erstmal löschen

                _projekt.Berechnungen.InvalidateResults();
            }
        }

        public override void UpdateView()
        {
            _view.SetBerechnungsvariante(_model.Berechnungsvariante);
            _view.KennzahlVorgeben = _model.Bedarf_Normalverteilung.BedarfskennzahlFix;
            _view.NormalverteilungVereinfacht = _model.Bedarf_Normalverteilung.VereinfachtesVerfahren;
        }

        public override void ReadDataFromView()
        {
            // *** Berechnungsvariante wird über Eventhandler gelesen!! ***

            _model.Bedarf_Normalverteilung.BedarfskennzahlFix = _view.KennzahlVorgeben;
            _model.Bedarf_Normalverteilung.VereinfachtesVerfahren = _view.NormalverteilungVereinfacht;
            if (_model.Bedarf_Normalverteilung.VereinfachtesVerfahren == true)
            {
                // Checkbox ist an, also mit vereinfachtem Verfahren vorgewärmtes Volumenstromprofil verwenden. Dazu muss VorwärmungTyp==Keine sein (keine Vorwärmung beim vereinfachten DIN-Verfahren).
                _model.Heizen.VorwaermungTyp = VorwaermungTyp.Keine;
            }
        }

        //***********************************************************************************

        public void BerechnungsvarianteChangedRequest(Berechnungsvariante variante)
        {
            // A click on the variant that is already selected returns early, so existing
            // calculation objects and the fixed flags are kept.
            if (_model.Berechnungsvariante.Equals(variante))
            {
                return;
            }

            _model.Berechnungsvariante = variante;

            // Berechnungsobjekte mit der neuen Berechnungsvariante erneuern

            _projekt.InitBerechnungen(variante);

            // The fixed power and volume flags are cleared on the project's model after the
            // calculations are rebuilt for the new variant.
            _projekt.Model.Heizen.LeistungFix = false;
            _projekt.Model.Heizen.VolumenFix = false;

            // Refreshes the highlighted panel and the enabled option controls for the new variant.
            _view.SetBerechnungsvariante(_model.Berechnungsvariante);

            OnUpdateStatus();
        }

    }
}
