namespace RetainMaster
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Drawing;
    using System.Xml.Serialization;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// The eight recent-file commands are fixed slots. The list shown can hold at most eight
        /// entries unless more commands and bindings are added.
        /// </summary>
        public static readonly RoutedUICommand Mru1Command = new RoutedUICommand("Recent File 1", "Mru1", typeof(MainWindow));
        public static readonly RoutedUICommand Mru2Command = new RoutedUICommand("Recent File 2", "Mru2", typeof(MainWindow));
        public static readonly RoutedUICommand Mru3Command = new RoutedUICommand("Recent File 3", "Mru3", typeof(MainWindow));
        public static readonly RoutedUICommand Mru4Command = new RoutedUICommand("Recent File 4", "Mru4", typeof(MainWindow));
        public static readonly RoutedUICommand Mru5Command = new RoutedUICommand("Recent File 5", "Mru5", typeof(MainWindow));
        public static readonly RoutedUICommand Mru6Command = new RoutedUICommand("Recent File 6", "Mru6", typeof(MainWindow));
        public static readonly RoutedUICommand Mru7Command = new RoutedUICommand("Recent File 7", "Mru7", typeof(MainWindow));
        public static readonly RoutedUICommand Mru8Command = new RoutedUICommand("Recent File 8", "Mru8", typeof(MainWindow));
        /// <summary>
        /// Every custom command uses MainWindow as its owner type, and its second argument is the
        /// command's name. The first argument is the text shown for it in the interface.
        /// </summary>
        public static readonly RoutedUICommand ExitCommand = new RoutedUICommand("Exit", "Exit", typeof(MainWindow));
        public static readonly RoutedUICommand EditPreferencesCommand = new RoutedUICommand("Preferences", "EditPreferences", typeof(MainWindow));
        public static readonly RoutedUICommand AddStemCommand = new RoutedUICommand("Add Stem", "AddStem", typeof(MainWindow));
        public static readonly RoutedUICommand EditWallRestraintCommand = new RoutedUICommand("Wall Restraint", "EditWallRestraint", typeof(MainWindow));
        public static readonly RoutedUICommand EditFootingCommand = new RoutedUICommand("Footing", "EditFooting", typeof(MainWindow));
        public static readonly RoutedUICommand EditHeelSoilCommand = new RoutedUICommand("Heel Soil", "EditHeelSoil", typeof(MainWindow));
        public static readonly RoutedUICommand EditToeSoilCommand = new RoutedUICommand("Toe Soil", "EditToeSoil", typeof(MainWindow));
        public static readonly RoutedUICommand EditVerticalPointLoadsCommand = new RoutedUICommand("Vertical Point Loads", "EditVerticalPointLoads", typeof(MainWindow));
        public static readonly RoutedUICommand EditMomentLoadsCommand = new RoutedUICommand("Moment Loads", "EditMomentLoads", typeof(MainWindow));
        public static readonly RoutedUICommand EditHorizontalPointLoadsCommand = new RoutedUICommand("Horizontal Point Loads", "EditHorizontalPointLoads", typeof(MainWindow));
        public static readonly RoutedUICommand EditHorizontalDistributedLoadsCommand = new RoutedUICommand("Horizontal Distributed Loads", "EditHorizontalDistributedLoads", typeof(MainWindow));
        public static readonly RoutedUICommand EditHeelSurchargeLoadsCommand = new RoutedUICommand("Heel Surcharge Loads", "EditHeelSurchargeLoads", typeof(MainWindow));
        public static readonly RoutedUICommand EditToeSurchargeLoadsCommand = new RoutedUICommand("Toe Surcharge Loads", "EditToeSurchargeLoads", typeof(MainWindow));
        public static readonly RoutedUICommand EditHeadingCommand = new RoutedUICommand("Heading", "EditHeading", typeof(MainWindow));
        public static readonly RoutedUICommand EditUnitsCommand = new RoutedUICommand("Units", "EditUnits", typeof(MainWindow));
        public static readonly RoutedUICommand EditMaterialPropertiesCommand = new RoutedUICommand("Material Properties", "EditMaterialProperties", typeof(MainWindow));
        public static readonly RoutedUICommand EditDesignCriteriaCommand = new RoutedUICommand("Design Criteria", "EditDesignCriteria", typeof(MainWindow));
        public static readonly RoutedUICommand SelectStabilityLoadCombinationsCommand = new RoutedUICommand("Stability Load Combinations", "SelectStabilityLoadCombinations", typeof(MainWindow));
        public static readonly RoutedUICommand SelectMasonryLoadCombinationsCommand = new RoutedUICommand("Masonry Load Combinations", "SelectMasonryLoadCombinations", typeof(MainWindow));
        public static readonly RoutedUICommand SelectConcreteLoadCombinationsCommand = new RoutedUICommand("Concrete Load Combinations", "SelectConcreteLoadCombinations", typeof(MainWindow));
        public static readonly RoutedUICommand CheckForUpdatesCommand = new RoutedUICommand("Check for Updates", "CheckForUpdates", typeof(MainWindow));
        public static readonly RoutedUICommand AboutCommand = new RoutedUICommand("About", "About", typeof(MainWindow));
        public static readonly RoutedUICommand ActivationCommand = new RoutedUICommand("Purchase / Activate", "Activation", typeof(MainWindow));
        public static readonly RoutedUICommand EditStemCommand = new RoutedUICommand("Edit Stem", "EditStem", typeof(MainWindow));
        public static readonly RoutedUICommand DeleteStemCommand = new RoutedUICommand("Delete Stem", "DeleteStem", typeof(MainWindow));

        protected override void OnInitialized(EventArgs e)
        {
            // The base call raises the Initialized event. The subscriptions and bindings below
            // follow it and run once per window instance, so handlers are never attached twice.
            base.OnInitialized(e);

            // Loaded, Closing and SizeChanged are attached here rather than in markup. Attaching
            // them again elsewhere would make each handler run twice.
            Loaded += Window_Loaded;
            Closing += Window_Closing;
            SizeChanged += MainWindow_SizeChanged;

            // Bindings on the window serve any command routed from an element inside it that has
            // not already handled it.
            AddCommandBinding(ApplicationCommands.New, OnNew, null);
            AddCommandBinding(ApplicationCommands.Open, OnOpen, null);
            AddCommandBinding(ApplicationCommands.Save, OnSave, null);
            AddCommandBinding(ApplicationCommands.SaveAs, OnSaveAs, null);
            AddCommandBinding(ApplicationCommands.Print, OnPrint, PrintCanExecute);
            // Each recent-file slot has its own command and CanExecute handler. A menu item tied
            // to a slot is enabled or disabled independently of the others.
            AddCommandBinding(Mru1Command, OnMru1, Mru1CanExecute);
            AddCommandBinding(Mru2Command, OnMru2, Mru2CanExecute);
            AddCommandBinding(Mru3Command, OnMru3, Mru3CanExecute);
            AddCommandBinding(Mru4Command, OnMru4, Mru4CanExecute);
            AddCommandBinding(Mru5Command, OnMru5, Mru5CanExecute);
            AddCommandBinding(Mru6Command, OnMru6, Mru6CanExecute);
            AddCommandBinding(Mru7Command, OnMru7, Mru7CanExecute);
            AddCommandBinding(Mru8Command, OnMru8, Mru8CanExecute);
            AddCommandBinding(ExitCommand, OnExit, null);
            // Undo and Redo use the built-in commands, so their standard keyboard gestures reach
            // these handlers without extra input bindings.
            AddCommandBinding(ApplicationCommands.Undo, OnUndo, UndoCanExecute);
            AddCommandBinding(ApplicationCommands.Redo, OnRedo, RedoCanExecute);
            AddCommandBinding(EditPreferencesCommand, OnEditPreferences, null);
            AddCommandBinding(AddStemCommand, OnAddStem, null);
            AddCommandBinding(EditWallRestraintCommand, OnEditWallRestraint, null);
            AddCommandBinding(EditFootingCommand, OnEditFooting, null);
            AddCommandBinding(EditHeelSoilCommand, OnEditHeelSoil, null);
            AddCommandBinding(EditToeSoilCommand, OnEditToeSoil, null);
            AddCommandBinding(EditVerticalPointLoadsCommand, OnEditVerticalPointLoads, null);
            AddCommandBinding(EditMomentLoadsCommand, OnEditMomentLoads, null);
            AddCommandBinding(EditHorizontalPointLoadsCommand, OnEditHorizontalPointLoads, null);
            AddCommandBinding(EditHorizontalDistributedLoadsCommand, OnEditHorizontalDistributedLoads, null);
            AddCommandBinding(EditHeelSurchargeLoadsCommand, OnEditHeelSurchargeLoads, null);
            AddCommandBinding(EditToeSurchargeLoadsCommand, OnEditToeSurchargeLoads, null);
            AddCommandBinding(EditHeadingCommand, OnEditHeading, null);
            AddCommandBinding(EditUnitsCommand, OnEditUnits, null);
            AddCommandBinding(EditMaterialPropertiesCommand, OnEditMaterialProperties, null);
            AddCommandBinding(EditDesignCriteriaCommand, OnEditDesignCriteria, null);
            AddCommandBinding(SelectStabilityLoadCombinationsCommand, OnSelectStabilityLoadCombinations, null);
            AddCommandBinding(SelectMasonryLoadCombinationsCommand, OnSelectMasonryLoadCombinations, null);
            AddCommandBinding(SelectConcreteLoadCombinationsCommand, OnSelectConcreteLoadCombinations, null);
            AddCommandBinding(ApplicationCommands.Help, OnHelp, null);
            AddCommandBinding(CheckForUpdatesCommand, OnCheckForUpdates, null);
            AddCommandBinding(AboutCommand, OnAbout, null);
            // The Activation command is the one handler here not named On..., so keep that in mind
            // when searching for it.
            AddCommandBinding(ActivationCommand, DoActivation, null);
            AddCommandBinding(EditStemCommand, OnEditStem, null);
            // Delete Stem is the only stem command with a CanExecute check. Add Stem and Edit Stem
            // are always enabled.
            AddCommandBinding(DeleteStemCommand, OnDeleteStem, DeleteStemCanExecute);

            // The tab control is guarded so the window still initializes when it is absent. A null
            // here would otherwise throw during initialization.
            if (DisplayTabs != null)
            {
                DisplayTabs.SelectionChanged += DisplayTabs_SelectionChanged;
            }

            // Each result viewer gets its own binding because bindings on the window are only
            // reached after the viewer's own bindings.
            AddViewerPrintBinding(ResultsSummaryDocumentViewer);
            AddViewerPrintBinding(ResultsReportDocumentViewer);
            AddViewerPrintBinding(ResultsDiagramsControllingDocumentViewer);
        }

        private void AddCommandBinding(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            // Without a CanExecute handler, WPF treats a binding that has an Executed handler as
            // always executable, so passing null leaves the command permanently enabled.
            CommandBinding binding = new CommandBinding(command);
            binding.Executed += executed;
            if (canExecute != null)
            {
                binding.CanExecute += canExecute;
            }
            CommandBindings.Add(binding);
        }

        /// <summary>
        /// A DocumentViewer brings its own Print binding. Routed commands start at the focused
        /// element and bubble up, so without this binding, Ctrl+P or a Print button inside the
        /// viewer would be handled there and never reach the window's OnPrint.
        /// </summary>
        private void AddViewerPrintBinding(DocumentViewer viewer)
        {
            // A missing viewer is skipped so the remaining viewers still get their binding.
            if (viewer == null)
            {
                return;
            }
            // This binding has no CanExecute handler, so while focus is inside a viewer, Print is
            // always enabled and PrintCanExecute is not consulted.
            CommandBinding binding = new CommandBinding(ApplicationCommands.Print);
            binding.Executed += OnPrint;
            viewer.CommandBindings.Add(binding);
        }
    }
}
