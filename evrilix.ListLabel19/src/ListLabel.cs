using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
#if NET45X
using System.Data.SqlClient;
#endif
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// The main component
    /// </summary>
    public partial class ListLabel : System.ComponentModel.Component, DesignerExtensions.IDesignerFunctionEnumeration, DesignerExtensions.IDesignerObjectEnumeration
    {
        #region --- Properties ---

        /// <summary>
        /// Bitmap buttons in dialogs.
        /// </summary>
        /// <value>LlDialogBitmapButton value</value>
        [DefaultValue(LlDialogBitmapButton.Without_Bitmaps), LlCategory("Designer"), Browsable(false), Description("Determines whether button are displayed with bitmaps or not."), EditorBrowsable(EditorBrowsableState.Never)]
        public LlDialogBitmapButton DialogButtons {
            get {
                return _dialogButtons;
            }
            set {
                _dialogButtons = value; UpdateDlgboxMode();
            }
        }

        /// <summary>
        /// Dialog frame style.
        /// </summary>
        /// <value>LlDialogFrame value</value>
        [DefaultValue(LlDialogFrame.Standard), LlCategory("Designer"), Browsable(false),
        Description("Sets different frame styles for dialogs."), EditorBrowsable(EditorBrowsableState.Never)]
        public LlDialogFrame DialogFrame {
            get {
                return _dialogFrame;
            }
            set {
                _dialogFrame = value; UpdateDlgboxMode();
            }
        }

        /// <summary>
        /// Dialog mode.
        /// </summary>
        /// <value>LlDialogMode value</value>
        [DefaultValue(LlDialogMode.Office2003), LlCategory("Designer"), Description(" Sets the dialog box style.")]
        public LlDialogMode DialogMode {
            get {
                return _dialogMode;
            }
            set {
                _dialogMode = value; UpdateDlgboxMode();
            }
        }

        /// <summary>
        /// Determines whether to add variables to dialog fields or not.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Designer"), Description("If true, variables are also displayed in field select dialogs.")]
        public bool AddVarsToFields {
            get {
                return Core.LlGetOption(LlOption.AddVarsToFields) == 1;
            }
            set {
                Core.LlSetOption(LlOption.AddVarsToFields, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Notifies whether multi paging is automatically.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Print"), Browsable(false), Description("Page breaks are handled automatically. The user is still informed about page breaks."), EditorBrowsable(EditorBrowsableState.Never)]
        public bool AutoMultipage {
            get {
                return Core.LlGetOption(LlOption.AutoMultiPage) == 1;
            }
            set {
                Core.LlSetOption(LlOption.AutoMultiPage, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Compress preview FIlE
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Preview"), Description("The preview files are stored in a compressed format.")]
        public bool CompressStorage {
            get {
                return ((Core.LlGetOption(LlOption.CompressStorage) & 0xFF) != 0);
            }
            set {
                Core.LlSetOption(LlOption.CompressStorage, value ? -1 : 0);
            }
        }
        /// <summary>
        /// Converts CF LF and CRLF to LF only.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Print"), Description("CR-LF combinations in field and variable contents are changed to LF. This setting prevents doubled line feeds.")]
        public bool ConvertCRLF {
            get {
                return Core.LlGetOption(LlOption.ConvertCRLF) == 1;
            }
            set {
                Core.LlSetOption(LlOption.ConvertCRLF, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Adds creation information to the project file.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Browsable(false), Description("If this property is set to TRUE, informations about the creation are being added to the project file. This information contains e.g. the date and main DLL version info."), EditorBrowsable(EditorBrowsableState.Never)]
        public bool CreateInfo {
            get {
                return Core.LlGetOption(LlOption.SetCreationInfo) == 1;
            }
            set {
                Core.LlSetOption(LlOption.SetCreationInfo, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Show a designer preview when some data is available.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Description("If this property is set to TRUE, a Designer preview is available in databound mode.")]
        public bool AutoDesignerPreview {
            get {
                return autoDesignerPreview;
            }
            set {
                autoDesignerPreview = value;
            }
        }
        /// <summary>
        /// Print in multiple or single thread mode.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
        Description("If this property is set to TRUE, the Designer preview will be executed in the main UI thread.")]
        public bool ForceSingleThread {
            get {
                return _forceSingleThread;
            }
            set {
                if (value) Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);
                _forceSingleThread = value;
            }
        }
        /// <summary>
        /// Delay the table header print.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), EditorBrowsable(EditorBrowsableState.Advanced), Description("If this property is set to TRUE the header of a table will only be printed if data for the table is supplied.")]
        public bool DelayTableHeader {
            get {
                return Core.LlGetOption(LlOption.DelayTableHeader) == 1;
            }
            set {
                Core.LlSetOption(LlOption.DelayTableHeader, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Resolution of the temporary metafile
        /// </summary>
        /// <value>1/n mm</value>
        [DefaultValue(0), LlCategory("Print"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Sets the resolution for the temporary metafile, which is created during print to preview, printer or file, to 1/n mm.")]
        public int EMFResolution {
            get {
                return Core.LlGetOption(LlOption.EmfResolution);
            }
            set {
                Core.LlSetOption(LlOption.EmfResolution, value);
            }
        }
        /// <summary>
        /// Expression Separator
        /// </summary>
        /// <value>character code</value>
        [DefaultValue(164), LlCategory("Representation Codes"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false),
        Description("Sets the code of the character that is used to divide an expression in multiple lines in the expression wizard. This value might have to be set when using foreign languages or character sets.")]
        public int ExpressionSeparator {
            get {
                return Core.LlGetOption(LlOption.ExpressionSeparatorRepresentationCode);
            }
            set {
                Core.LlSetOption(LlOption.ExpressionSeparatorRepresentationCode, value);
            }
        }
        /// <summary>
        /// Determines whether some help is available or not.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false),
        Description("Determines whether to show help buttons or not.")]
        public bool HelpAvailable {
            get {
                return Core.LlGetOption(LlOption.HelpAvailable) == 1;
            }
            set {
                Core.LlSetOption(LlOption.HelpAvailable, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Include font descent
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Print"), Description("When using fonts with extreme descent the descent is added to the line height.")]
        public bool IncludeFontDescent {
            get {
                return Core.LlGetOption(LlOption.IncludeFontDescent) == 1;
            }
            set {
                Core.LlSetOption(LlOption.IncludeFontDescent, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Sets the intercharacter space flag.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Print"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("When using justified text the spacing between the individual characters can be varied. This yields a more harmonic justification.")]
        public bool InterCharSpacing {
            get {
                return Core.LlGetOption(LlOption.InterCharSpacing) == 1;
            }
            set {
                Core.LlSetOption(LlOption.InterCharSpacing, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// The representation code of the character  that signals an inhibited line break.
        /// </summary>
        /// <value>Character code</value>
        [DefaultValue(3), LlCategory("Representation Codes"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Character code of the character that represents a 'line break lock' in the Designer. This value might have to be set when using foreign languages or character sets.")]
        public int LockNextChar {
            get {
                return Core.LlGetOption(LlOption.LockNextCharRepresentationCode);
            }
            set {
                Core.LlSetOption(LlOption.LockNextCharRepresentationCode, value);
            }
        }
        /// <summary>
        ///  * HEX0100: Version 1.0
        ///  * HEX0200: Version 2.0
        /// </summary>
        /// <value>Windows RTF control version No.</value>
        [LlCategory("Print"), EditorBrowsable(EditorBrowsableState.Advanced), Description("The Windows RTF control is used. As there are different versions of this control, List & Label has to know which version to use. With this property you provide the maximum version number for List & Label to use.\nHEX0100: Version 1.0\nHEX0200: Version 2.0\n")]
        public int MaxRTFVersion {
            get {
                return Core.LlGetOption(LlOption.MaxRtfVersion);
            }
            set {
                if (GetCurrentThreadId() == _creatingThreadId) {
                    _maxRTFVersion = value;
                    // to set coresponding rtf control
                    Language = Language;
                }
            }
        }
        /// <summary>
        /// Allowed unit is one millimeter.
        /// </summary>
        /// <value>LlUnits.SysDefault or LlUnits.Milimeter</value>
        [DefaultValue(LlUnits.SysDefault), LlCategory("Print"), Description("Sets the smallest length unit.")]
        public LlUnits Unit {
            get {
                return (LlUnits)Core.LlGetOption(LlOption.Units);
            }
            set {
                Core.LlSetOption(LlOption.Units, (int)value);
            }
        }
        /// <summary>
        /// Multiline tables are  allowed or not.
        /// </summary>
        /// <value>true or false</value>
        /// <remarks>
        /// (obsolete in this version)
        /// </remarks>
        [DefaultValue(true), LlCategory("Designer"), Description("Determines whether tables can contain multiple line definitions or not."),
        Obsolete("This property is not used anymore"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public bool MultipleTableLines {
            get {
                return true;
            }
            set {
            }
        }
        /// <summary>
        /// Determines the expression mode for designer
        /// </summary>
        /// <value>LlNewExpressions value</value>
        [DefaultValue(LlNewExpressions.Formula), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Determines the used expression mode.")]
        public LlNewExpressions NewExpressions {
            get {
                return (LlNewExpressions)Core.LlGetOption(LlOption.NewExpressions);
            }
            set {
                Core.LlSetOption(LlOption.NewExpressions, (int)value);
            }
        }
        /// <summary>
        /// Ignore the absence of a table
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Print"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("If a LlProject.List typed project is loaded, a check for a table is usually performed. If this option is set to TRUE, the check is ommited.")]
        public bool NoNoTableCheck {
            get {
                return Core.LlGetOption(LlOption.NoNoTableCheck) == 1;
            }
            set {
                Core.LlSetOption(LlOption.NoNoTableCheck, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Switches off the check of function parameters.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Print"), Description("List & Label usually checks all function parameters for validity. You may switch off this check by setting this property to TRUE. This can  provide a higher printing speed.")]
        public bool NoParameterCheck {
            get {
                return Core.LlGetOption(LlOption.NoParameterCheck) == 1;
            }
            set {
                Core.LlSetOption(LlOption.NoParameterCheck, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Explorer style shell dialogs.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Description("Explorer style shell dialogs are used."), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property is not used anymore")]
        public bool OfnDialogExplorer {
            // with NET, the dialog is allways explorer type, so always return true;
            get {
                return true;
            }
            set {
            }
        }
        /// <summary>
        /// Phantom space representation character
        /// </summary>
        /// <value>character code</value>
        [DefaultValue(2), LlCategory("Representation Codes"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("This option is used to select the representation character for the 'phantom space'. A 'phantom space' is used to mark the position in a word where a line break may occur. This value might have to be set when using foreign languages or character sets.")]
        public int PhantomSpace {
            get {
                return Core.LlGetOption(LlOption.PhantomspaceRepresentationCode);
            }
            set {
                Core.LlSetOption(LlOption.PhantomspaceRepresentationCode, value);
            }
        }
        /// <summary>
        /// Return last preview window rectangle
        /// </summary>
        /// <value>System.Drawing.Rectangle</value>
        [DefaultValue(typeof(Rectangle), "-1,-1,1,1"), LlCategory("Preview"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("The dimension and position of the window at the last call of the preview.")]
        public Rectangle PreviewRectangle {
            get {
                int left = Core.LlGetOption(LlOption.Preview_RectLeft);
                int top = Core.LlGetOption(LlOption.Preview_RectTop);
                int width = Core.LlGetOption(LlOption.Preview_RectWidth);
                int height = Core.LlGetOption(LlOption.Preview_RectHeight);
                Rectangle rc = new Rectangle(left, top, width, height);
                return rc;
            }
            set {
                Core.LlSetOption(LlOption.Preview_RectLeft, value.Left);
                Core.LlSetOption(LlOption.Preview_RectTop, value.Top);
                Core.LlSetOption(LlOption.Preview_RectWidth, value.Width);
                Core.LlSetOption(LlOption.Preview_RectHeight, value.Height);
            }
        }
        /// <summary>
        /// Initial data precview zoom factor in percents.
        /// </summary>
        /// <value>Integer value representing percents</value>
        [DefaultValue(100), LlCategory("Preview"), Description("Initial real data preview zoom factor in percents.")]
        public int PreviewZoom {
            get {
                return Core.LlGetOption(LlOption.Preview_Zoom_Percent);
            }
            set {
                Core.LlSetOption(LlOption.Preview_Zoom_Percent, value);
            }
        }
        /// <summary>
        /// Reorder the fields and variables alphabetically  in the selection dialogs.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Fields and variables are ordered alphabetically in the selection dialogs.")]
        public bool SortVariables {
            get {
                return Core.LlGetOption(LlOption.SortVariables) == 1;
            }
            set {
                Core.LlSetOption(LlOption.SortVariables, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Setting this option to TRUE reduces multiple blanks in text.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("If set to TRUE, multiple blanks in text are optimized. The property affects only texts created afterwards.")]
        public bool SpaceOptimization {
            get {
                return Core.LlGetOption(LlOption.SpaceOptimization) == 1;
            }
            set {
                Core.LlSetOption(LlOption.SpaceOptimization, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Used for preview initiallisation
        /// </summary>
        /// <value>system value or single value</value>
        [DefaultValue(LlStorageSystem.SingleFile), LlCategory("Preview"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Determines whether the uses the old (multiple files) or new (single file) method to store data for preview.")]
        public LlStorageSystem StorageSystem {
            get {
                return (LlStorageSystem)Core.LlGetOption(LlOption.StorageSystem);
            }
            set {
                Core.LlSetOption(LlOption.StorageSystem, (int)value);
            }
        }
        /// <summary>
        /// The page break information can be displayed or not.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Determines whether the 'page break' check box is shown and can be checked by the user.")]
        public bool SupportPageBreak {
            get {
                return Core.LlGetOption(LlOption.SupportPagebreak) == 1;
            }
            set {
                Core.LlSetOption(LlOption.SupportPagebreak, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Specifies the settings for table row coloring.
        /// </summary>
        /// <value>
        /// LlTableColoring.ListLabel or LlTableColoring.RowBanding
        /// </value>
        [DefaultValue(LlTableColoring.ListLabel), LlCategory("Print"), Description("This property sets the table coloring mode.")]
        public LlTableColoring TableColoring {
            get {
                return (LlTableColoring)Core.LlGetOption(LlOption.TableColoring);
            }
            set {
                Core.LlSetOption(LlOption.TableColoring, (int)value);
            }
        }
        /// <summary>
        /// Tab character representation
        /// </summary>
        /// <value>character number</value>
        [DefaultValue(247), LlCategory("Representation Codes"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("This property sets the char representing the tab.")]
        public int Tab {
            get {
                return Core.LlGetOption(LlOption.TabRepresentationCode);
            }
            set {
                Core.LlSetOption(LlOption.TabRepresentationCode, value);
            }
        }
        /// <summary>
        /// Determines what to do with tabulators.
        /// </summary>
        /// <value>LlTabStop.Delete or LlTabStop.Keep or LlTabStop.Toggle</value>
        [DefaultValue(LlTabStop.Delete), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Determines what to do with tabulators.")]
        public LlTabStop TabStops {
            get {
                return (LlTabStop)Core.LlGetOption(LlOption.TabStops);
            }
            set {
                Core.LlSetOption(LlOption.TabStops, (int)value);
            }
        }
        /// <summary>
        /// Text quote character representation
        /// </summary>
        /// <value>character integer number</value>
        [DefaultValue(1), LlCategory("Representation Codes"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Sets the code of the character that is used to embrace text saved in the project file. Thus this character may not occur in the normal text.This value might have to be set when using foreign languages or character sets.")]
        public int TextQuote {
            get {
                return Core.LlGetOption(LlOption.TextquoteRepresentationCode);
            }
            set {
                Core.LlSetOption(LlOption.TextquoteRepresentationCode, value);
            }
        }
        /// <summary>
        /// Regards the barcode sizes automatically.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("If this Proberty is set to TRUE, the sizes of the barcode bars are printed according to the respective standard.")]
        public bool UseBarcodeSizes {
            get {
                return Core.LlGetOption(LlOption.UseBarcodeSizes) == 1;
            }
            set {
                Core.LlSetOption(LlOption.UseBarcodeSizes, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Use special charting API
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("If this Property is set to TRUE, the data is supplied to charting objects via the Chart-API. If set to NO, chart objects and table objects are sharing the same data.")]
        public bool UseChartFields {
            get {
                return Core.LlGetOption(LlOption.UseChartFields) == 1;
            }
            set {
                Core.LlSetOption(LlOption.UseChartFields, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Use a special host printer to print.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Print"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Enables the host application to offer its own printer DC and override the printing managment in this way. If this option is set to TRUE, the Hostprinter event is triggered.")]
        public bool UseHostprinter {
            get {
                return Core.LlGetOption(LlOption.UseHostprinter) == 1;
            }
            set {
                Core.LlSetOption(LlOption.UseHostprinter, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Case sensitive.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Designer"), Description("If set to TRUE, variable and field names are treated case sensitive.")]
        public bool VarsCaseSensitive {
            get {
                return Core.LlGetOption(LlOption.VarsCaseSensitive) == 1;
            }
            set {
                Core.LlSetOption(LlOption.VarsCaseSensitive, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Replace symbol characters by underscores.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Description("Symbol-characters in variable- and fieldnames are transformed automatically to underscores \"_\".")]
        public bool XlatVarNames {
            get {
                return Core.LlGetOption(LlOption.XlatVarnames) == 1;
            }
            set {
                Core.LlSetOption(LlOption.XlatVarnames, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Suppresses the spooler supervision during print out.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), LlCategory("Print"), Description("Suppress spooler supervision for print out."), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool NoPrintJobSupervision {
            get {
                return Core.LlGetOption(LlOption.NoPrintJobSupervision) == 1;
            }
            set {
                Core.LlSetOption(LlOption.NoPrintJobSupervision, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether hardware copies are used for labels.
        /// </summary>
        [Browsable(false)]
        public bool UseHardwareCopiesForLabels { get; set; }
        /// <summary>
        /// Can be used to enable the legacy IEnumerable binding mode. Compatibility option only.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), Browsable(false), Description("Can be used to enable the legacy IEnumerable binding mode. Compatibility option only.")]
        public bool LegacyEnumBinding { get; set; }

        /// <summary>
        /// Can be used to enable the legacy DataTable binding mode. Compatibility option only.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(false), Browsable(false), Description("Can be used to enable the legacy DataTable binding mode. Compatibility option only.")]
        public bool LegacyDataTableBinding { get; set; }

        /// <summary>
        /// Can be used to enable the legacy databinding mode. Compatibility option only.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Data"), Browsable(false), Description("Can be used to enable the legacy databinding mode. Compatibility option only.")]
        public bool AdvancedDataBinding {
            get {
                return this._advancedDataBinding;
            }
            set {
                this._advancedDataBinding = value;
            }
        }
        /// <summary>
        /// Export options hashtable
        /// </summary>
        /// <value>Hashtable object</value>
        [LlCategory("Data"), Browsable(false), Description("Export options hashtable.")]
        public ListLabelExportOptions ExportOptions {
            get {
                return _exportOptions;
            }
            set {
                _exportOptions = value;
            }
        }
        /// <summary>
        /// Project Paramaters
        /// </summary>
        /// <value>ListLabelProjectParameters object</value>
        [LlCategory("Data"), Browsable(false), Description("Allow to set/get the List & Label project parameters.")]
        public ProjectParameters ProjectParameters {
            get {
                return _projectParamaters;
            }
        }
        /// <summary>
        /// File Extensions
        /// </summary>
        /// <value>ListLabelFileExtensions object</value>
        [LlCategory("Data"), Browsable(false), Description("Allows to set/get the List & Label file extensions.")]
        public FileExtensions FileExtensions {
            get {
                return _fileExtensions;
            }
        }
        /// <summary>
        /// DataBinding Dictionary
        /// </summary>
        /// <value>ListLabelDictionary object</value>
        [LlCategory("Data"), Browsable(false), Description("Allows localization of database elements in the Designer.")]
        public ListLabelDictionary Dictionary {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets whether a preview is displayed as soon as the first page is printed.
        /// </summary>
        /// <value>true or false</value>
        [DefaultValue(true), LlCategory("Designer"), Description("If set to True, a preview will be displayed as soon as the first page is printed.")]
        public bool IncrementalPreview {
            get {
                return Core.LlGetOption(LlOption.IncrementalPreview) == 1;
            }
            set {
                Core.LlSetOption(LlOption.IncrementalPreview, Convert.ToInt32(value));
                if (PreviewControl != null && PreviewControl is ListLabelPreviewControl) {
                    ListLabelPreviewControl p = PreviewControl as ListLabelPreviewControl;
                    if (value) {
                        p.Attach(this, 0);
                    } else {
                        p.Detach();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// ListLabel designer workspace
        /// </summary>
        /// <value>ListLabel designer</value>
        [Browsable(false)]
        public ListLabelDesignerWorkspace DesignerWorkspace {
            get {
                if (this.internalDesignerWorkspace == null) {
                    this.internalDesignerWorkspace = new ListLabelDesignerWorkspace(this);
                }

                return this.internalDesignerWorkspace;
            }
        }

        IntPtr EOD_Handle;
        /// <summary>
        /// The native window handle of the container.
        /// </summary>
        /// <value>Window handle</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IntPtr InplaceDesignerHandle {
            get {
                return EOD_Handle;
            }
            set {
                EOD_Handle = value;
            }
        }

        #region ---------------- _OnCleanupDrillDown__ ---------------

        static void DrillDownJobFinished(int jobId)
        {
            lock (drillDownWorker) {
                drillDownWorker.Remove(jobId);
                LlCore.LlDebugOutput(string.Format("Ending Drilldown job {0}, removed from list.", jobId));
            }
        }

        private void AutoDrillDownJobHandler(object sender, DrilldownJobEventArgs e)
        {
            switch (e.Function) {
                case LlDrilldownJob.Start:
                    ListLabelDrilldownWorker dw = new ListLabelDrilldownWorker(this, new DrillDownJobFinishedDelegate(ListLabel.DrillDownJobFinished));
                    lock (drillDownWorker) {
                        jobId++;
                        LlCore.LlDebugOutput(string.Format(">LlDrilldownJob.Start -> {0}", jobId));
                        drillDownWorker[jobId] = dw;
                        e.ReturnValue = jobId;
                    }
                    dw.SetEventArgs(e);
                    if (ForceSingleThread) {
                        dw.Print(new object());
                    } else {
                        System.Threading.ThreadPool.QueueUserWorkItem(dw.Print);
                    }
                    LlCore.LlDebugOutput(string.Format("<LlDrilldownJob.Start -> {0}", e.ReturnValue));
                    break;
                case LlDrilldownJob.Finalize:
                    lock (drillDownWorker) {
                        LlCore.LlDebugOutput(string.Format(">LlDrilldownJob.Finalize -> {0}", jobId));
                        if (e.JobId == 0) {  
                            // Finalize all
                            foreach (ListLabelDrilldownWorker d in drillDownWorker.Values) {
                                d.FinalizePrinting();
                            }
                            drillDownWorker.Clear();
                        } else {
                            ListLabelDrilldownWorker finish;
                            if (drillDownWorker.TryGetValue(e.JobId, out finish)) {
                                finish.FinalizePrinting();
                                drillDownWorker.Remove(e.JobId);
                            }
                        }
                    }
                    LlCore.LlDebugOutput(string.Format("<LlDrilldownJob.Finalize -> {0}", jobId));
                    break;
            }
        }
        #endregion
    }
}
