/*
 * Connects the main window's menu items, keyboard shortcuts and window events to their handlers
 * once WPF initialization runs. The static fields re-expose shared MenuCommands instances.
 * OnInitialized sets the canvas name, subscribes to the window's lifetime events, and registers
 * one CommandBinding per command through AddCommandBinding. It also gives each results
 * DocumentViewer its own Print binding. The handlers it names, such as OnNew, OnMru1 or OnPrint,
 * do the work; this code only connects them, and it must run before the window is shown so that
 * the commands work from the first input.
 */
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
        /// The recent-file list gets eight separate commands, one per slot, so each menu entry can
        /// be enabled or disabled on its own through its matching Mru1CanExecute to Mru8CanExecute
        /// handler.
        /// </summary>
        public static readonly RoutedUICommand Mru1Command = MenuCommands.Mru1;
        public static readonly RoutedUICommand Mru2Command = MenuCommands.Mru2;
        public static readonly RoutedUICommand Mru3Command = MenuCommands.Mru3;
        public static readonly RoutedUICommand Mru4Command = MenuCommands.Mru4;
        public static readonly RoutedUICommand Mru5Command = MenuCommands.Mru5;
        public static readonly RoutedUICommand Mru6Command = MenuCommands.Mru6;
        public static readonly RoutedUICommand Mru7Command = MenuCommands.Mru7;
        public static readonly RoutedUICommand Mru8Command = MenuCommands.Mru8;
        /// <summary>
        /// Every custom command is the MenuCommands instance for the same job, so the menus show its
        /// resource text and its keyboard shortcut reaches the binding made in OnInitialized.
        /// </summary>
        public static readonly RoutedUICommand ExitCommand = MenuCommands.Exit;
        public static readonly RoutedUICommand EditPreferencesCommand = MenuCommands.Preferences;
        public static readonly RoutedUICommand AddStemCommand = MenuCommands.AddStem;
        public static readonly RoutedUICommand EditWallRestraintCommand = MenuCommands.WallRestraint;
        public static readonly RoutedUICommand EditFootingCommand = MenuCommands.Footing;
        public static readonly RoutedUICommand EditHeelSoilCommand = MenuCommands.HeelSoil;
        public static readonly RoutedUICommand EditToeSoilCommand = MenuCommands.ToeSoil;
        public static readonly RoutedUICommand EditVerticalPointLoadsCommand = MenuCommands.VerticalPoint;
        public static readonly RoutedUICommand EditMomentLoadsCommand = MenuCommands.Moment;
        public static readonly RoutedUICommand EditHorizontalPointLoadsCommand = MenuCommands.HorizontalPoint;
        public static readonly RoutedUICommand EditHorizontalDistributedLoadsCommand = MenuCommands.HorizontalDistributed;
        public static readonly RoutedUICommand EditHeelSurchargeLoadsCommand = MenuCommands.HeelSurcharge;
        public static readonly RoutedUICommand EditToeSurchargeLoadsCommand = MenuCommands.ToeSurcharge;
        public static readonly RoutedUICommand EditHeadingCommand = MenuCommands.Heading;
        public static readonly RoutedUICommand EditUnitsCommand = MenuCommands.Units;
        public static readonly RoutedUICommand EditMaterialPropertiesCommand = MenuCommands.MaterialProperties;
        public static readonly RoutedUICommand EditDesignCriteriaCommand = MenuCommands.DesignCriteria;
        public static readonly RoutedUICommand SelectStabilityLoadCombinationsCommand = MenuCommands.SelectStabilityLoadCombinations;
        public static readonly RoutedUICommand SelectMasonryLoadCombinationsCommand = MenuCommands.SelectMasonryLoadCombinations;
        public static readonly RoutedUICommand SelectConcreteLoadCombinationsCommand = MenuCommands.SelectConcreteLoadCombinations;
        public static readonly RoutedUICommand CheckForUpdatesCommand = MenuCommands.CheckForUpdates;
        public static readonly RoutedUICommand AboutCommand = MenuCommands.About;
        public static readonly RoutedUICommand ActivationCommand = MenuCommands.PurchaseActivate;
        public static readonly RoutedUICommand EditStemCommand = MenuCommands.EditStem;
        public static readonly RoutedUICommand DeleteStemCommand = MenuCommands.DeleteStem;

        protected override void OnInitialized(EventArgs e)
        {
            // The base call runs first so that anything attached to the Initialized event sees the
            // window in its normal state before this setup adds bindings.
            base.OnInitialized(e);

            // Markup names the input canvas GeometryCanvas for the field; the drawing code knows it
            // as the interactive canvas by this name (Utilities.IsGeometryViewCanvas).
            GeometryCanvas.Name = Properties.Resources.TabGeometryCanvasName;

            // These handlers are attached during initialization, which comes before the first
            // Loaded event, so Window_Loaded also runs for the first load.
            Loaded += Window_Loaded;
            Closing += Window_Closing;
            SizeChanged += MainWindow_SizeChanged;

            // A command registered with a null CanExecute handler stays enabled while the command
            // routes through this window, because a binding with an Executed handler and no
            // CanExecute handler reports that it can execute.
            AddCommandBinding(ApplicationCommands.New, OnNew, null);
            AddCommandBinding(ApplicationCommands.Open, OnOpen, null);
            AddCommandBinding(ApplicationCommands.Save, OnSave, null);
            AddCommandBinding(ApplicationCommands.SaveAs, OnSaveAs, null);
            // Only Print, Undo, Redo, DeleteStem and the eight recent-file commands are gated
            // here; every other command in this list stays available.
            AddCommandBinding(ApplicationCommands.Print, OnPrint, PrintCanExecute);
            AddCommandBinding(Mru1Command, OnMru1, Mru1CanExecute);
            AddCommandBinding(Mru2Command, OnMru2, Mru2CanExecute);
            AddCommandBinding(Mru3Command, OnMru3, Mru3CanExecute);
            AddCommandBinding(Mru4Command, OnMru4, Mru4CanExecute);
            AddCommandBinding(Mru5Command, OnMru5, Mru5CanExecute);
            AddCommandBinding(Mru6Command, OnMru6, Mru6CanExecute);
            AddCommandBinding(Mru7Command, OnMru7, Mru7CanExecute);
            AddCommandBinding(Mru8Command, OnMru8, Mru8CanExecute);
            AddCommandBinding(ExitCommand, OnExit, null);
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
            AddCommandBinding(ActivationCommand, DoActivation, null);
            AddCommandBinding(EditStemCommand, OnEditStem, null);
            AddCommandBinding(DeleteStemCommand, OnDeleteStem, DeleteStemCanExecute);

            // DisplayTabs is checked for null before subscribing; if it is null, switching tabs
            // runs no handler.
            if (DisplayTabs != null)
            {
                DisplayTabs.SelectionChanged += DisplayTabs_SelectionChanged;
            }

            // Each results viewer gets its own Print binding to OnPrint, so Print raised while
            // focus is inside a viewer reaches that binding at the viewer itself.
            AddViewerPrintBinding(ResultsSummaryDocumentViewer);
            AddViewerPrintBinding(ResultsReportDocumentViewer);
            AddViewerPrintBinding(ResultsDiagramsControllingDocumentViewer);
        }

        /// <summary>
        /// Wraps one command in a new CommandBinding on the window's own collection. Executed is
        /// always attached, and CanExecute only when it is given. Duplicates are not checked, so
        /// calling this twice for one command adds two bindings.
        /// </summary>
        private void AddCommandBinding(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            CommandBinding binding = new CommandBinding(command);
            binding.Executed += executed;
            // Skipping the subscription for null, rather than attaching a handler that returns
            // true, leaves the binding's default behaviour in place, which enables the command.
            if (canExecute != null)
            {
                binding.CanExecute += canExecute;
            }
            CommandBindings.Add(binding);
        }

        /// <summary>
        /// Null viewers are skipped, so a missing results viewer is not an error and simply gets no
        /// binding.
        /// </summary>
        private void AddViewerPrintBinding(DocumentViewer viewer)
        {
            if (viewer == null)
            {
                return;
            }
            // This binding attaches no CanExecute handler, so the window-level PrintCanExecute is
            // not consulted while Print is handled at the viewer.
            CommandBinding binding = new CommandBinding(ApplicationCommands.Print);
            binding.Executed += OnPrint;
            viewer.CommandBindings.Add(binding);
        }
    }
}
