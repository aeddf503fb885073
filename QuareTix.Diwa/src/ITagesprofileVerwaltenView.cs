using System.Drawing;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    //=============================================================================
    //
    // View-Schnittstelle
    //
    // Eine Schnittstelle wird hier nur für die Darstellungskomponente definiert
    // da hier von einem 1:1 Zusammenhang gibt zwischen Presenter und View. Hat
    // sonst der Presenter ein Attribut vom Typ der Schnittstelle der View, so weiss
    // der Presenter nicht, welche Properties, Events und Methoden zur Verfügung
    // stehen um die View zu steuern.
    //
    // Als Namenskonventionen werden definiert:
    //
    // 1) XXXRequest falls die View etwas von der Presenter erfragt. Z.B 'GetInput'.
    //    Diese Methoden sollen einen Rückgabewert haben.
    //
    // 2) XXXNotification falls die View ein Presenter mitteilt, dass etwas im Modell
    //    geändert wurde. Z.B. 'WorldChanged'.
    //
    //=============================================================================

    internal interface ITagesprofileVerwaltenView
    {
        //-------------------------------------------------------------------------
        // Properties der View

        //-------------------------------------
        // Properties 'ReadOnly'

        //-------------------------------------
        // Properties 'WriteOnly'

        //-------------------------------------
        // Properties 'ReadWrite'

        //-------------------------------------
        // Indizierte Properties (aka. 'Arrays')

        //-------------------------------------------------------------------------
        // Methoden der View

        //-------------------------------------
        // View Methoden

        void Close();

        //-------------------------------------
        // Presenter-Anfragen

        /// <summary>
        /// RB_Diagramm_Intervalle OnClick and RB_Diagramm_Summenlinie OnClick
        /// </summary>
        bool DiagrammAnsichtSummenlinie { get; }

        /// <summary>
        /// Breite des Diagrammes
        /// </summary>
        int DiagramWidth { get; }

        /// <summary>
        /// Höhe des Diagrammes
        /// </summary>
        int DiagramHeight { get; }

        /// <summary>
        /// Unit used by ShowDaten and ShowGesamtbedarf for converting values.
        /// </summary>
        TagesprofilEinheit TabelleEinheit { get; }

        //-------------------------------------
        // Presenter-Benachrichtigungen

        void AddUserProfile(Tagesprofil profil);

        /// <summary>
        /// Initialize the form.
        /// </summary>
        void InitProfiles(TagesprofilDictionary systemProfiles, System.Collections.Generic.List<Tagesprofil> userProfiles);

        /// <summary>
        /// Copies the name text and the distribution-loss choice into profil.
        /// </summary>
        void ReadParameters(Tagesprofil profil);

        /// <summary>
        /// Profile must be in the tree, otherwise the lookup throws.
        /// </summary>
        void RemoveUserProfile(Tagesprofil profil);

        /// <summary>
        /// Name des Profiles im Tree ändern
        /// </summary>
        /// <param name="profil"></param>
        void RenameUserProfile(Tagesprofil profil);

        /// <summary>
        /// Selects without raising ProfilSelectedRequest. Folder nodes cannot be selected.
        /// </summary>
        void SelectProfile(Tagesprofil profil);

        /// <summary>
        /// Control Buttons enablen.
        /// </summary>
        /// <param name="userDefined">True if the view have to enable for user defined profiles enabling</param>
        void EnableDataInput(bool userDefined);

        /// <summary>
        /// May override the Save state set by EnableDataInput, so call it afterwards.
        /// </summary>
        void EnableSave(bool enabled);

        /// <summary>
        /// Enables or disables the Select button independently of the input fields.
        /// </summary>
        void EnableSelect(bool enabled);

        /// <summary>
        /// Gesamtbedarf anzeigen
        /// </summary>
        /// <param name="gesamtbedarf"></param>
        void ShowGesamtbedarf(double gesamtbedarf);

        /// <summary>
        /// Anzeige einer Reihe Daten im Grid
        /// </summary>
        /// <param name="daten"></param>
        void ShowDaten(Dataseries daten);

        /// <summary>
        /// Apply bitmap.
        /// </summary>
        /// <param name="bmp"></param>
        void ShowDiagramm(Bitmap bmp);

        /// <summary>
        /// Shows the translated name and the distribution-loss choice, and shows either the info
        /// panel or the user-defined label.
        /// </summary>
        void ShowParameters(Tagesprofil profil);
    }
}
